/*
 * Holds one tax entry with an integer code and percentage code, a base, a rate, an amount and an
 * IdDetalleFactura value. Every setter compares before assigning, which leaves the same value as
 * direct assignment, except that a decimal equal in value but different in scale is not stored:
 * 7.0 stays 7.0 when 7.00 is set. Nothing here checks that Valor matches BaseImponible times
 * Tarifa; callers supply all three.
 */
namespace CALLEMEX.DocPlus.Documentos
{
    public class ENTDetalleFacturaImpuesto
    {

        private long _idDetalleFacturaImpuesto;
        private int _codigo;
        private int _codigoPorcentaje;
        private decimal _baseImponible;
        private decimal _tarifa;
        private decimal _valor;
        private long _idDetalleFactura;

        public long IdDetalleFacturaImpuesto
        {
            get { return _idDetalleFacturaImpuesto; }
            set
            {
                if (_idDetalleFacturaImpuesto != value)
                    _idDetalleFacturaImpuesto = value;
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

        /// <summary>
        /// Tarifa is decimal here, while ENTCompensacion keeps it as a string and
        /// ENTFacturaReembolsoImpuesto as a long, so copying between them needs a conversion.
        /// </summary>
        public decimal Tarifa
        {
            get { return _tarifa; }
            set
            {
                if (_tarifa != value)
                    _tarifa = value;
            }
        }

        public decimal Valor
        {
            get { return _valor; }
            set
            {
                if (_valor != value)
                    _valor = value;
            }
        }

        public long IdDetalleFactura
        {
            get { return _idDetalleFactura; }
            set
            {
                if (_idDetalleFactura != value)
                    _idDetalleFactura = value;
            }
        }
    }
}
