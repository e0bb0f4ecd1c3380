/*
 * Holds one invoice as a mutable record. It carries header text such as RazonSocial, Ruc and the
 * comprador fields, the totals, a state, foreign-trade fields, ten free text fields, reembolso
 * totals and retention amounts. It also holds child lists of payments, compensations, reembolso
 * records, taxes, additional data and detail lines. The class is internal, so only code in the
 * same assembly can create it, while its child types are public. The constructor creates every
 * list empty and an ENTDatosOpcionales instance, but leaves DatosFacturadorManual null. No
 * property computes or checks any total.
 */
using System;
using System.Collections.Generic;

namespace CALLEMEX.DocPlus.Documentos
{
    internal class Factura
    {
        /// <summary>
        /// For value types, the guarded setters below store the same as direct assignment, except
        /// for the decimal scale and DateTime.Kind cases noted at their properties.
        /// </summary>
        private long _idFactura;
        private string _autorizacionSRI;
        /// <summary>
        /// Nullable, unlike _fechaEmision: null means no FechaAutorizacion was assigned, while an
        /// unset FechaEmision reads DateTime.MinValue.
        /// </summary>
        private DateTime? _fechaAutorizacion;
        /// <summary>
        /// _ambiente, _tipoEmision and _estado are plain ints defaulting to 0, and nothing here
        /// limits their range.
        /// </summary>
        private int _ambiente;
        private int _tipoEmision;
        private string _razonSocial;
        private string _nombreComercial;
        private string _ruc;
        private string _claveAcceso;
        private string _codigoDocumento;
        private string _establecimiento;
        private string _puntoEmision;
        private string _secuencial;
        private string _direccionMatriz;
        private DateTime _fechaEmision;
        private string _direccionEstablecimiento;
        private string _contribuyenteEspecial;
        private string _obligadoContabilidad;
        private string _tipoIdentificacionComprador;
        private string _guiaRemision;
        private string _razonSocialComprador;
        private string _identificacionComprador;
        /// <summary>
        /// The totals are plain decimals defaulting to 0, and none is derived from the detail or
        /// tax lists.
        /// </summary>
        private decimal _totalSinImpuesto;
        private decimal _totalDescuento;
        private decimal _propina;
        private decimal _importeTotal;
        private string _moneda;
        private int _estado;
        private string _SecuencialERP;
        /// <summary>
        /// The constructor creates each of the six list fields. The matching properties return that
        /// same List instance, so callers add items in place rather than through a setter.
        /// </summary>
        private List<ENTFacturaPagos> _eNTFacturaPago;
        private List<ENTCompensacion> _eNTFacturaCompensacion;
        private List<ENTFacturaReembolso> _eNTFacturaReembolso;
        private List<ENTFacturaImpuesto> _eNTFacturaImpuesto;
        private List<ENTDatoAdicionalFactura> _eNTDatoAdicionalFactura;
        private List<ENTDetalleFactura> _eNTDetalleFactura;
        /// <summary>
        /// Created by the constructor, unlike _DatosFacturadorManual, which starts null.
        /// </summary>
        private ENTDatosOpcionales _eNTDatosOpcionales;
        /// <summary>
        /// A nullable int with a direct setter, so null and 0 stay distinct.
        /// </summary>
        private int? _tipo;
        private string _comercioExterior;
        private string _incoTermFactura;
        private string _lugarIncoTerm;
        private string _paisOrigen;
        private string _puertoEmbarque;
        private string _puertoDestino;
        private string _paisDestino;
        private string _paisAdquisicion;
        private string _direccionComprador;
        private string _incoTermTotalSinImpuestos;
        /// <summary>
        /// The four foreign-trade cost fields are nullable decimals, so absent and zero stay
        /// distinct when they are read.
        /// </summary>
        private decimal? _fleteInternacional;
        private decimal? _seguroInternacional;
        private decimal? _gastosAduaneros;
        private decimal? _gastosTransporteOtros;

        /// <summary>
        /// Ten free text fields with direct setters; nothing here gives them meaning or limits
        /// their length.
        /// </summary>
        private string _campo1;
        private string _campo2;
        private string _campo3;
        private string _campo4;
        private string _campo5;
        private string _campo6;
        private string _campo7;
        private string _campo8;
        private string _campo9;
        private string _campo10;
        private string _codigoTransaccionERP;
        private string _UsuarioProceso;
        private string _UsuarioTransaccionERP;
        /// <summary>
        /// Every nullable decimal in this class, including the reembolso totals and retention
        /// values below, uses a direct setter.
        /// </summary>
        private decimal? _TotalSubsidio;

        /// <summary>
        /// Callers fill CodDocReemb and the three reembolso totals; nothing here sums them from the
        /// ENTFacturaReembolso list.
        /// </summary>
        private string _codDocReemb;
        private decimal? _totalComprobantesReembolso;
        private decimal? _totalBaseImponibleReembolso;
        private decimal? _totalImpuestoReembolso;

        private decimal? _valorRetIva;
        private decimal? _valorRetRenta;

        private DatosFacturadorManual _DatosFacturadorManual;

        public int? Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }
        /// <summary>
        /// The list properties have public setters. Assigning null replaces the list created in the
        /// constructor, after which calling Add on the getter's result throws
        /// NullReferenceException.
        /// </summary>
        public List<ENTCompensacion> ENTFacturaCompensacion
        {
            get { return _eNTFacturaCompensacion; }
            set { _eNTFacturaCompensacion = value; }
        }
        public List<ENTFacturaPagos> ENTFacturaPagos
        {
            get { return _eNTFacturaPago; }
            set { _eNTFacturaPago = value; }
        }
        public List<ENTFacturaReembolso> ENTFacturaReembolso
        {
            get { return _eNTFacturaReembolso; }
            set { _eNTFacturaReembolso = value; }
        }
        public string ComercioExterior
        {
            get { return _comercioExterior; }
            set { _comercioExterior = value; }
        }
        public string IncoTermFactura
        {
            get { return _incoTermFactura; }
            set { _incoTermFactura = value; }
        }
        public string LugarIncoTerm
        {
            get { return _lugarIncoTerm; }
            set { _lugarIncoTerm = value; }
        }
        public string PaisOrigen
        {
            get { return _paisOrigen; }
            set { _paisOrigen = value; }
        }
        public string PuertoEmbarque
        {
            get { return _puertoEmbarque; }
            set { _puertoEmbarque = value; }
        }
        public string PuertoDestino
        {
            get { return _puertoDestino; }
            set { _puertoDestino = value; }
        }
        public string PaisDestino
        {
            get { return _paisDestino; }
            set { _paisDestino = value; }
        }
        public string PaisAdquisicion
        {
            get { return _paisAdquisicion; }
            set { _paisAdquisicion = value; }
        }
        /// <summary>
        /// Exposed as DirComprador while its field is _direccionComprador; search by both when
        /// tracing.
        /// </summary>
        public string DirComprador
        {
            get { return _direccionComprador; }
            set { _direccionComprador = value; }
        }
        /// <summary>
        /// Held as text, separate from the decimal TotalSinImpuesto, and nothing here keeps the two
        /// in step.
        /// </summary>
        public string IncoTermTotalSinImpuestos
        {
            get { return _incoTermTotalSinImpuestos; }
            set { _incoTermTotalSinImpuestos = value; }
        }
        public decimal? FleteInternacional
        {
            get { return _fleteInternacional; }
            set { _fleteInternacional = value; }
        }
        public decimal? SeguroInternacional
        {
            get { return _seguroInternacional; }
            set { _seguroInternacional = value; }
        }
        public decimal? GastosAduaneros
        {
            get { return _gastosAduaneros; }
            set { _gastosAduaneros = value; }
        }
        public decimal? GastosTransporteOtros
        {
            get { return _gastosTransporteOtros; }
            set { _gastosTransporteOtros = value; }
        }

        public string Campo1
        {
            get { return _campo1; }
            set { _campo1 = value; }
        }

        public string Campo2
        {
            get { return _campo2; }
            set { _campo2 = value; }
        }

        public string Campo3
        {
            get { return _campo3; }
            set { _campo3 = value; }
        }

        public string Campo4
        {
            get { return _campo4; }
            set { _campo4 = value; }
        }

        public string Campo5
        {
            get { return _campo5; }
            set { _campo5 = value; }
        }
        public string Campo6
        {
            get { return _campo6; }
            set { _campo6 = value; }
        }

        public string Campo7
        {
            get { return _campo7; }
            set { _campo7 = value; }
        }

        public string Campo8
        {
            get { return _campo8; }
            set { _campo8 = value; }
        }

        public string Campo9
        {
            get { return _campo9; }
            set { _campo9 = value; }
        }
        public string Campo10
        {
            get { return _campo10; }
            set { _campo10 = value; }
        }

        /// <summary>
        /// CodigoTransaccionERP, UsuarioProceso and UsuarioTransaccionERP are text with direct
        /// setters, so null and empty stay distinct, unlike SecuencialERP.
        /// </summary>
        public string CodigoTransaccionERP
        {
            get { return _codigoTransaccionERP; }
            set { _codigoTransaccionERP = value; }
        }

        public string UsuarioProceso
        {
            get { return _UsuarioProceso; }
            set { _UsuarioProceso = value; }
        }

        public string UsuarioTransaccionERP
        {
            get { return _UsuarioTransaccionERP; }
            set { _UsuarioTransaccionERP = value; }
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

        /// <summary>
        /// Null and an empty string compare equal. With the field null, setting an empty string
        /// leaves it null, and with it empty, setting null leaves it empty. Every guarded string
        /// property in this class behaves the same way.
        /// </summary>
        public string AutorizacionSRI
        {
            get { return _autorizacionSRI; }
            set
            {
                if ((_autorizacionSRI ?? "") != (value ?? ""))
                    _autorizacionSRI = value;
            }
        }

        /// <summary>
        /// The comparison is lifted, so null and a date are unequal and clearing to null always
        /// takes effect. Two dates compare by ticks only, so a value that differs just in
        /// DateTime.Kind is not stored.
        /// </summary>
        public DateTime? FechaAutorizacion
        {
            get { return _fechaAutorizacion; }
            set
            {
                if (_fechaAutorizacion != value)
                    _fechaAutorizacion = value;
            }
        }

        /// <summary>
        /// No check on the value; any int, including a negative one, is stored.
        /// </summary>
        public int Ambiente
        {
            get { return _ambiente; }
            set
            {
                if (_ambiente != value)
                    _ambiente = value;
            }
        }

        public int TipoEmision
        {
            get { return _tipoEmision; }
            set
            {
                if (_tipoEmision != value)
                    _tipoEmision = value;
            }
        }

        public string RazonSocial
        {
            get { return _razonSocial; }
            set
            {
                if ((_razonSocial ?? "") != (value ?? ""))
                    _razonSocial = value;
            }
        }

        public string NombreComercial
        {
            get { return _nombreComercial; }
            set
            {
                if ((_nombreComercial ?? "") != (value ?? ""))
                    _nombreComercial = value;
            }
        }

        public string Ruc
        {
            get { return _ruc; }
            set
            {
                if ((_ruc ?? "") != (value ?? ""))
                    _ruc = value;
            }
        }

        public string ClaveAcceso
        {
            get { return _claveAcceso; }
            set
            {
                if ((_claveAcceso ?? "") != (value ?? ""))
                    _claveAcceso = value;
            }
        }

        public string CodigoDocumento
        {
            get { return _codigoDocumento; }
            set
            {
                if ((_codigoDocumento ?? "") != (value ?? ""))
                    _codigoDocumento = value;
            }
        }

        public string Establecimiento
        {
            get { return _establecimiento; }
            set
            {
                if ((_establecimiento ?? "") != (value ?? ""))
                    _establecimiento = value;
            }
        }

        public string PuntoEmision
        {
            get { return _puntoEmision; }
            set
            {
                if ((_puntoEmision ?? "") != (value ?? ""))
                    _puntoEmision = value;
            }
        }

        /// <summary>
        /// Secuencial, Establecimiento and PuntoEmision are strings, so leading zeros stay exactly
        /// as given; nothing here pads them or checks their length.
        /// </summary>
        public string Secuencial
        {
            get { return _secuencial; }
            set
            {
                if ((_secuencial ?? "") != (value ?? ""))
                    _secuencial = value;
            }
        }

        public string DireccionMatriz
        {
            get { return _direccionMatriz; }
            set
            {
                if ((_direccionMatriz ?? "") != (value ?? ""))
                    _direccionMatriz = value;
            }
        }

        /// <summary>
        /// Not nullable, so an unset FechaEmision reads DateTime.MinValue. As with
        /// FechaAutorizacion, a Utc value assigned over a Local one with equal ticks is skipped,
        /// and the field stays Local.
        /// </summary>
        public DateTime FechaEmision
        {
            get { return _fechaEmision; }
            set
            {
                if (_fechaEmision != value)
                    _fechaEmision = value;
            }
        }

        public string DireccionEstablecimiento
        {
            get { return _direccionEstablecimiento; }
            set
            {
                if ((_direccionEstablecimiento ?? "") != (value ?? ""))
                    _direccionEstablecimiento = value;
            }
        }

        public string ContribuyenteEspecial
        {
            get { return _contribuyenteEspecial; }
            set
            {
                if ((_contribuyenteEspecial ?? "") != (value ?? ""))
                    _contribuyenteEspecial = value;
            }
        }

        public string ObligadoContabilidad
        {
            get { return _obligadoContabilidad; }
            set
            {
                if ((_obligadoContabilidad ?? "") != (value ?? ""))
                    _obligadoContabilidad = value;
            }
        }

        public string TipoIdentificacionComprador
        {
            get { return _tipoIdentificacionComprador; }
            set
            {
                if ((_tipoIdentificacionComprador ?? "") != (value ?? ""))
                    _tipoIdentificacionComprador = value;
            }
        }

        public string GuiaRemision
        {
            get { return _guiaRemision; }
            set
            {
                if ((_guiaRemision ?? "") != (value ?? ""))
                    _guiaRemision = value;
            }
        }

        public string RazonSocialComprador
        {
            get { return _razonSocialComprador; }
            set
            {
                if ((_razonSocialComprador ?? "") != (value ?? ""))
                    _razonSocialComprador = value;
            }
        }

        public string IdentificacionComprador
        {
            get { return _identificacionComprador; }
            set
            {
                if ((_identificacionComprador ?? "") != (value ?? ""))
                    _identificacionComprador = value;
            }
        }

        /// <summary>
        /// Decimal equality ignores scale. With 100.0 stored, setting 100.00 is skipped and
        /// ToString still gives "100.0"; the same holds for TotalDescuento, Propina and
        /// ImporteTotal.
        /// </summary>
        public decimal TotalSinImpuesto
        {
            get { return _totalSinImpuesto; }
            set
            {
                if (_totalSinImpuesto != value)
                    _totalSinImpuesto = value;
            }
        }


        /// <summary>
        /// A direct setter, so unlike TotalSinImpuesto it stores every assignment, scale included.
        /// </summary>
        public decimal? TotalSubsidio
        {
            get { return _TotalSubsidio; }
            set { _TotalSubsidio = value; }
        }

        public decimal TotalDescuento
        {
            get { return _totalDescuento; }
            set
            {
                if (_totalDescuento != value)
                    _totalDescuento = value;
            }
        }
        /// <summary>
        /// A direct setter, so null and empty stay distinct here, unlike guarded strings such as
        /// Ruc.
        /// </summary>
        public string CodDocReemb
        {
            get { return _codDocReemb; }
            set { _codDocReemb = value; }
        }

        public decimal? TotalComprobantesReembolso
        {
            get { return _totalComprobantesReembolso; }
            set { _totalComprobantesReembolso = value; }
        }

        public decimal? TotalBaseImponibleReembolso
        {
            get { return _totalBaseImponibleReembolso; }
            set { _totalBaseImponibleReembolso = value; }
        }

        public decimal? TotalImpuestoReembolso
        {
            get { return _totalImpuestoReembolso; }
            set { _totalImpuestoReembolso = value; }
        }



        public decimal Propina
        {
            get { return _propina; }
            set
            {
                if (_propina != value)
                    _propina = value;
            }
        }

        /// <summary>
        /// Not derived from other values. For example, TotalSinImpuesto 100, Propina 10 and one
        /// ENTFacturaImpuesto with Valor 12 still leave ImporteTotal at 0 until it is set.
        /// </summary>
        public decimal ImporteTotal
        {
            get { return _importeTotal; }
            set
            {
                if (_importeTotal != value)
                    _importeTotal = value;
            }
        }

        public string Moneda
        {
            get { return _moneda; }
            set
            {
                if ((_moneda ?? "") != (value ?? ""))
                    _moneda = value;
            }
        }

        /// <summary>
        /// Null and 0 stay distinct, and decimal? addition with a null operand yields null, so code
        /// summing these decides how to treat null.
        /// </summary>
        public decimal? valorRetIva
        {
            get { return _valorRetIva; }
            set { _valorRetIva = value; }
        }

        public decimal? valorRetRenta
        {
            get { return _valorRetRenta; }
            set { _valorRetRenta = value; }
        }

        public int Estado
        {
            get { return _estado; }
            set
            {
                if (_estado != value)
                    _estado = value;
            }
        }

        public string SecuencialERP
        {
            get { return _SecuencialERP; }
            set
            {
                if ((_SecuencialERP ?? "") != (value ?? ""))
                    _SecuencialERP = value;
            }
        }

        public List<ENTFacturaImpuesto> ENTFacturaImpuesto
        {
            get { return _eNTFacturaImpuesto; }
            set { _eNTFacturaImpuesto = value; }
        }

        public List<ENTDatoAdicionalFactura> ENTDatoAdicionalFactura
        {
            get { return _eNTDatoAdicionalFactura; }
            set { _eNTDatoAdicionalFactura = value; }
        }
        private string _EmailResponsable;
        public string EmailResponsable
        {
            get { return _EmailResponsable; }
            set { _EmailResponsable = value; }
        }
        private string _UsuarioCreador;
        public string UsuarioCreador
        {
            get { return _UsuarioCreador; }
            set { _UsuarioCreador = value; }
        }

        /// <summary>
        /// FechaCarga is a string, not a DateTime, so any text is accepted and no date parsing or
        /// ordering happens here.
        /// </summary>
        private string _FechaCarga;
        public string FechaCarga
        {
            get { return _FechaCarga; }
            set { _FechaCarga = value; }
        }

        /// <summary>
        /// Each detail line carries its own IdFactura. Adding an ENTDetalleFactura here does not
        /// set it to this IdFactura, and changing IdFactura later does not update the lines.
        /// </summary>
        public List<ENTDetalleFactura> ENTDetalleFactura
        {
            get { return _eNTDetalleFactura; }
            set { _eNTDetalleFactura = value; }
        }

        /// <summary>
        /// Starts as a new instance, so reads need no null check unless a caller assigns null.
        /// </summary>
        public ENTDatosOpcionales ENTDatosOpcionales
        {
            get { return _eNTDatosOpcionales; }
            set { _eNTDatosOpcionales = value; }
        }

        /// <summary>
        /// Starts null and nothing here creates it, so every read checks for null first.
        /// </summary>
        public DatosFacturadorManual DatosFacturadorManual
        {
            get { return _DatosFacturadorManual; }
            set { _DatosFacturadorManual = value; }
        }

        /// <summary>
        /// Builds the empty collections and ENTDatosOpcionales so callers can add children without
        /// creating them. Scalar fields keep their type defaults: 0 for numbers, null for strings
        /// and nullables, and DateTime.MinValue for FechaEmision.
        /// </summary>
        public Factura()
        {
            _eNTFacturaPago = new List<ENTFacturaPagos>();
            _eNTFacturaCompensacion = new List<ENTCompensacion>();
            _eNTFacturaReembolso = new List<ENTFacturaReembolso>();
            _eNTFacturaImpuesto = new List<ENTFacturaImpuesto>();
            _eNTDatoAdicionalFactura = new List<ENTDatoAdicionalFactura>();
            _eNTDetalleFactura = new List<ENTDetalleFactura>();
            this._eNTDatosOpcionales = new ENTDatosOpcionales();
            // Assigning null matches the field's default, and DatosFacturadorManual stays absent
            // until a caller sets it.
            _DatosFacturadorManual = null;

        }
    }
}
