/*
 * Holds one payment entry: a payment form as text, a decimal total, and an optional term with its
 * time unit as text, all assigned directly.
 */
using System;

namespace CALLEMEX.DocPlus.Documentos
{
    public class ENTFacturaPagos
    {
        private string _formaPago;
        public string FormaPago
        {
            get { return _formaPago; }
            set { _formaPago = value; }
        }

        private decimal _total;
        public decimal Total
        {
            get { return _total; }
            set { _total = value; }
        }

        /// <summary>
        /// Null and 0 stay distinct, and nothing here requires UnidadTiempo to be set when Plazo
        /// has a value.
        /// </summary>
        private int? _plazo;
        public int? Plazo
        {
            get { return _plazo; }
            set { _plazo = value; }
        }


        private String _unidadTiempo;
        public String UnidadTiempo
        {
            get { return _unidadTiempo; }
            set { _unidadTiempo = value; }
        }

    }
}
