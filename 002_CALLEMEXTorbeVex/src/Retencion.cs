/*
 * Holds the result of a Retencion call with the same five properties as LiquidacionCompras. Each
 * property only stores its value, with no validation. Unset members keep their type defaults.
 */
using System;

namespace CALLEMEX.TorbeVex
{
    public class Retencion
    {
        private int _estado;
        private int _idCodigoRespuesta;
        private string _mensajeRespuesta;

        private string _numeroAutorizacion;
        /// <summary>
        /// Stays DateTime.MinValue unless set, since DateTime cannot be null.
        /// </summary>
        private DateTime _fechaAutorizacion;


        public int Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }

        public int CodigoRespuesta
        {
            // CodigoRespuesta reads and writes _idCodigoRespuesta.
            get { return _idCodigoRespuesta; }
            set { _idCodigoRespuesta = value; }
        }

        public string MensajeRespuesta
        {
            get { return _mensajeRespuesta; }
            set { _mensajeRespuesta = value; }
        }

        public string NumeroAutorizacion
        {
            get { return _numeroAutorizacion; }
            set { _numeroAutorizacion = value; }
        }

        public DateTime FechaAutorizacion
        {
            get { return _fechaAutorizacion; }
            set { _fechaAutorizacion = value; }
        }



    }
}
