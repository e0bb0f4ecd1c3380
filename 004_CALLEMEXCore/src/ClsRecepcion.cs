/*
 * Registers an electronic voucher, given as XML fragments plus identifying fields, through the
 * data layer, and maps the first row of the result into a ClsObjetoRecepcion for the caller. When
 * the data layer returns no rows, the returned object keeps its defaults: null strings and zero
 * integers.
 */
namespace CALLEMEX.Core
{
    using System;
    using System.Linq;

    public class ClsRecepcion
    {
        /// <summary>
        /// Every input is passed on unchanged and in order. Only the first result row is read, and
        /// any further rows are ignored.
        /// </summary>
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
            // Registers the voucher through the data layer. The values this method does not take
            // (establishment, emission point, sequential, buyer and total) go empty, and
            // spComprobantes_Registrar reads them from the XML it is given.
            var respuesta = new CALLEMEX.DLL.Comprobantes().Comprobante_Registrar(Token, Fecha, RucCompania, Formato, Version,
                IdTipoComprobante, "", "", "", "", "", CorreoComprador, 0, XmlDatosGenerales, XmlCabecera, XmlCabeceraImpuestos,
                XmlCabeceraAdicionales, XmlDetalle, XmlDetalleImpuestos, XmlDetalleAdicionales, XmlPagos).FirstOrDefault();
            var objeto = new ClsObjetoRecepcion();
            // With no row, a fresh object is still returned, with CodigoRespuesta 0 and Mensaje,
            // Identificador and CorreoCliente all null.
            if (respuesta != null)
            {
                objeto.CodigoRespuesta = respuesta.Codigo;
                objeto.Mensaje = respuesta.Mensaje;
                // The null-conditional call leaves Identificador null, instead of throwing, when
                // the row has no IdComprobante.
                objeto.Identificador = respuesta.IdComprobante?.ToString();
                // The address comes from the caller's input, not from the data layer's row.
                objeto.CorreoCliente = CorreoComprador;
            }
            return objeto;
        }
    }

    /// <summary>
    /// A mutable holder. Each property reads and writes its own backing field without checks, and
    /// Mensaje is stored in _MensajeRespuesta.
    /// </summary>
    public class ClsObjetoRecepcion
    {
        private string _Identificador;
        private string _MensajeRespuesta;
        private string _InformacionAdicional;
        private string _Tipo;
        private string _CorreoCliente;
        private int _CodigoRespuesta;
        /// <summary>
        /// RecepcionComprobante never sets EnvioCorreo, Tipo or InformacionAdicional, so these stay
        /// at their defaults unless a caller assigns them.
        /// </summary>
        private int _EnvioCorreo;

        public string Identificador
        {
            get { return _Identificador; }
            set { _Identificador = value; }
        }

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
