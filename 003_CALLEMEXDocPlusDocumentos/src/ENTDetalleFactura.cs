/*
 * Holds one detail line: codes, a description, a unit, quantity and prices, an optional discount,
 * and two child lists that the constructor creates empty. Most setters compare the old and new
 * values before assigning. That stores the same result as plain assignment, except in the cases
 * noted below, where equality ignores a difference the field would otherwise keep. Nothing here
 * computes PrecioTotalSinImpuesto from Cantidad, PrecioUnitario or Descuento, so callers set all
 * of them and keep them consistent.
 */
using System.Collections.Generic;

namespace CALLEMEX.DocPlus.Documentos
{
    public class ENTDetalleFactura
    {

        private long _idDetalleFactura;
        private string _codigoPrincipal;
        private string _codigoAuxiliar;
        private string _descripcion;
        private decimal _cantidad;
        private decimal _precioUnitario;
        private decimal? _descuento;
        private decimal _precioTotalSinImpuesto;
        private long _idFactura;
        private List<ENTDatoAdicionalDetalleFactura> _eNTDatoAdicionalDetalleFactura;
        private List<ENTDetalleFacturaImpuesto> _eNTDetalleFacturaImpuesto;
        private string _unidadMedida;
        private decimal? _precioSinSubsidio;

        public long IdDetalleFactura
        {
            get { return _idDetalleFactura; }
            set
            {
                if (_idDetalleFactura != value)
                    _idDetalleFactura = value;
            }
        }

        public string CodigoPrincipal
        {
            get { return _codigoPrincipal; }
            set
            {
                // Null and an empty string compare equal here. With the field null, assigning an
                // empty string leaves it null, and with the field empty, assigning null leaves it
                // empty, so a null check can still see null after an empty assignment.
                if ((_codigoPrincipal ?? "") != (value ?? ""))
                    _codigoPrincipal = value;
            }
        }

        public string CodigoAuxiliar
        {
            get { return _codigoAuxiliar; }
            set
            {
                if ((_codigoAuxiliar ?? "") != (value ?? ""))
                    _codigoAuxiliar = value;
            }
        }

        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if ((_descripcion ?? "") != (value ?? ""))
                    _descripcion = value;
            }
        }
        /// <summary>
        /// Unlike the neighbouring string properties, UnidadMedida assigns directly, so null and an
        /// empty string stay distinct.
        /// </summary>
        public string UnidadMedida
        {
            get { return _unidadMedida; }
            set { _unidadMedida = value; }
        }
        public decimal Cantidad
        {
            get { return _cantidad; }
            set
            {
                // Decimal equality ignores scale. With 2.0 stored, setting 2.00 is skipped and the
                // field keeps scale 1, so ToString still gives "2.0".
                if (_cantidad != value)
                    _cantidad = value;
            }
        }

        public decimal PrecioUnitario
        {
            get { return _precioUnitario; }
            set
            {
                if (_precioUnitario != value)
                    _precioUnitario = value;
            }
        }

        public decimal? precioSinSubsidio
        {
            get { return _precioSinSubsidio; }
            set { _precioSinSubsidio = value; }
        }

        public decimal? Descuento
        {
            get { return _descuento; }
            set
            {
                // The comparison is lifted, so null and 0 stay distinct; code reading Descuento
                // handles null separately from a zero discount.
                if (_descuento != value)
                    _descuento = value;
            }
        }

        public decimal PrecioTotalSinImpuesto
        {
            get { return _precioTotalSinImpuesto; }

            set
            {
                if (_precioTotalSinImpuesto != value)
                    _precioTotalSinImpuesto = value;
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

        public List<ENTDatoAdicionalDetalleFactura> ENTDatoAdicionalDetalleFactura
        {
            get { return _eNTDatoAdicionalDetalleFactura; }
            set { _eNTDatoAdicionalDetalleFactura = value; }
        }
        public List<ENTDetalleFacturaImpuesto> ENTDetalleFacturaImpuesto
        {
            get { return _eNTDetalleFacturaImpuesto; }
            set { _eNTDetalleFacturaImpuesto = value; }
        }
        /// <summary>
        /// Both lists start empty, so Add works on a new instance. The public setters still accept
        /// null, after which those getters return null.
        /// </summary>
        public ENTDetalleFactura()
        {
            _eNTDatoAdicionalDetalleFactura = new List<ENTDatoAdicionalDetalleFactura>();
            _eNTDetalleFacturaImpuesto = new List<ENTDetalleFacturaImpuesto>();
        }
    }
}
