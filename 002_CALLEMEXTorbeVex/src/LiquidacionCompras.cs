/*
 * Holds the result of a LiquidacionCompras call as five read-write properties over private fields,
 * with no validation on set. Unset fields keep their defaults: 0 for the ints, null for the
 * strings and DateTime.MinValue for the date.
 */
using System;

namespace CALLEMEX.TorbeVex
{
    public class LiquidacionCompras
    {
        private int _estado;
        private int _idCodigoRespuesta;
        private string _mensajeRespuesta;

        private string _numeroAutorizacion;
        /// <summary>
        /// Until it is assigned, it stays DateTime.MinValue, so a caller cannot tell a missing date
        /// from a real one by null.
        /// </summary>
        private DateTime _fechaAutorizacion;


        public int Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }

        public int CodigoRespuesta
        {
            // Stored in _idCodigoRespuesta, so the public name and the field name differ.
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
