/*
 * Holds one tax total of a Factura: code, percentage code, base, rate, amount, an IdFactura value
 * and an optional additional discount. Its fields mirror ENTDetalleFacturaImpuesto, but nothing
 * here sums detail taxes into it, so callers fill both.
 */
namespace CALLEMEX.DocPlus.Documentos
{
    public class ENTFacturaImpuesto
    {

        private long _idFacturaImpuesto;
        private int _codigo;

        private int _codigoPorcentaje;

        private decimal _baseImponible;

        private decimal _tarifa;

        private decimal _valor;

        private long _idFactura;
        /// <summary>
        /// The only nullable field here and the only one whose setter assigns without a comparison.
        /// Null stays distinct from 0, so readers handle an absent discount separately.
        /// </summary>
        private decimal? _descuentoAdicional;

        public decimal? DescuentoAdicional
        {
            get { return _descuentoAdicional; }
            set { _descuentoAdicional = value; }
        }

        public long IdFacturaImpuesto
        {
            get { return _idFacturaImpuesto; }
            set
            {
                if (_idFacturaImpuesto != value)
                    _idFacturaImpuesto = value;
            }
        }

        public int Codigo
        {
            get { return _codigo; }
            set
            {
                if (_codigo != value)
                    _codigo = value;
            }
        }

        public int CodigoPorcentaje
        {
            get { return _codigoPorcentaje; }
            set
            {
                if (_codigoPorcentaje != value)
                    _codigoPorcentaje = value;
            }
        }

        public decimal BaseImponible
        {
            get { return _baseImponible; }
            set
            {
                if (_baseImponible != value)
                    _baseImponible = value;
            }
        }

        public decimal Tarifa
        {
            get { return _tarifa; }
            set
            {
                if (_tarifa != value)
                    _tarifa = value;
            }
        }

        /// <summary>
        /// As with the other guarded decimals, setting 5.00 over a stored 5.0 is skipped because
        /// decimal equality ignores scale, so the stored value keeps one decimal place.
        /// </summary>
        public decimal Valor
        {
            get { return _valor; }
            set
            {
                if (_valor != value)
                    _valor = value;
            }
        }

        public long IdFactura
        {
            get { return _idFactura; }
            set
            {
                if (_idFactura != value)
                    _idFactura = value;
            }
        }
    }
}
