namespace CALLEMEX.Core
{
    using System;

    public class ClsRecepcion
    {
        public ClsObjetoRecepcion RecepcionComprobante(
            string Token,
            string Fecha,
            string RucCompania,
            int Formato,
            int Version,
            int IdTipoComprobante,
            string CorreoComprador,
            string XmlDatosGenerales,
            string XmlCabecera,
            string XmlCabeceraImpuestos,
            string XmlCabeceraAdicionales,
            string XmlDetalle,
            string XmlDetalleImpuestos,
            string XmlDetalleAdicionales,
            string XmlPagos)
        {
            // Every call returns a fresh object with all string properties null and both int
            // properties zero. None of the arguments are read, so callers should not expect any of
            // them echoed back.
            return new ClsObjetoRecepcion();
        }
    }

    /// <summary>
    /// Result holder whose properties store and return their backing fields with no checks, so null
    /// strings and any integer are accepted.
    /// </summary>
    public class ClsObjetoRecepcion
    {
        private string _Identificador;
        private string _MensajeRespuesta;
        private string _InformacionAdicional;
        private string _Tipo;
        private string _CorreoCliente;
        private int _CodigoRespuesta;
        private int _EnvioCorreo;

        public string Identificador
        {
            get { return _Identificador; }
            set { _Identificador = value; }
        }

        /// <summary>
        /// The public name is Mensaje while the field is _MensajeRespuesta; callers only see
        /// Mensaje.
        /// </summary>
        public string Mensaje
        {
            get { return _MensajeRespuesta; }
            set { _MensajeRespuesta = value; }
        }

        public string InformacionAdicional
        {
            get { return _InformacionAdicional; }
            set { _InformacionAdicional = value; }
        }

        public string CorreoCliente
        {
            get { return _CorreoCliente; }
            set { _CorreoCliente = value; }
        }

        public string Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        /// <summary>
        /// An int, not a bool. The code sets no range on it, and it starts at zero.
        /// </summary>
        public int EnvioCorreo
        {
            get { return _EnvioCorreo; }
            set { _EnvioCorreo = value; }
        }

        public int CodigoRespuesta
        {
            get { return _CodigoRespuesta; }
            set { _CodigoRespuesta = value; }
        }
    }
}
