/*
 * Holds one tax entry of a reembolso record: codes, a base, a rate, a tax amount and an
 * IdReembolso value. Every setter compares before assigning, which matches direct assignment,
 * except that a decimal equal in value but different in scale keeps the stored scale.
 */
namespace CALLEMEX.DocPlus.Documentos
{
    public class ENTFacturaReembolsoImpuesto
    {
        /// <summary>
        /// Backs the property named IdFacturaImpuesto, not a property named after the field.
        /// </summary>
        private long _idFacturaReembolsoImpuesto;
        public long IdFacturaImpuesto
        {
            get { return _idFacturaReembolsoImpuesto; }
            set
            {
                if (_idFacturaReembolsoImpuesto != value)
                    _idFacturaReembolsoImpuesto = value;
            }
        }


        private int _codigo;
        public int Codigo
        {
            get { return _codigo; }
            set
            {
                if (_codigo != value)
                    _codigo = value;
            }
        }

        private int _codigoPorcentaje;
        public int CodigoPorcentaje
        {
            get { return _codigoPorcentaje; }
            set
            {
                if (_codigoPorcentaje != value)
                    _codigoPorcentaje = value;
            }
        }

        /// <summary>
        /// Exposed as BaseImponibleReembolso, while ImpuestoReembolso below matches its field name.
        /// </summary>
        private decimal _baseImponible;
        public decimal BaseImponibleReembolso
        {
            get { return _baseImponible; }
            set
            {
                if (_baseImponible != value)
                    _baseImponible = value;
            }
        }

        /// <summary>
        /// Tarifa is a long here, unlike the decimal Tarifa of the other tax classes. An explicit
        /// (long) cast from decimal drops the fraction, so 12.5 becomes 12.
        /// </summary>
        private long _tarifa;
        public long Tarifa
        {
            get { return _tarifa; }
            set
            {
                if (_tarifa != value)
                    _tarifa = value;
            }
        }

        private decimal _impuestoReembolso;
        public decimal ImpuestoReembolso
        {
            get { return _impuestoReembolso; }
            set
            {
                if (_impuestoReembolso != value)
                    _impuestoReembolso = value;
            }
        }

        private long _idReembolso;
        public long IdReembolso
        {
            get { return _idReembolso; }
            set
            {
                if (_idReembolso != value)
                    _idReembolso = value;
            }
        }
    }
}
