/*
 * Plain data holders for a document with a header (ENTNotaCredito), tax rows, detail lines,
 * per-line taxes, name/description pairs and two option objects, plus two pair classes tied to
 * another parent by id. The code does no I/O and no calculation; callers fill the objects property
 * by property and read them back. Child records point to their parent only through long id fields
 * (IdNotaCredito, IdDetalleNotaCredito, IdFactura, IdDetalleFactura), and nothing here sets those
 * ids or keeps them in step with the lists that hold the children. The two constructors create
 * empty child lists, so a fresh object can be filled with Add calls without null checks.
 */
using Microsoft.VisualBasic.CompilerServices;

using System;
using System.Collections.Generic;


namespace CALLEMEX.DocPlus.Documentos
{
    /// <summary>
    /// Name/description pair bound to a parent detail row only by the number in IdDetalleFactura;
    /// nothing here checks that such a row exists.
    /// </summary>
    public class ENTDatoAdicionalDetalleFactura
    {

        #region Propiedades
        /// <summary>
        /// Unset fields keep the language defaults: 0 for the ids and null for the two strings.
        /// </summary>
        private long _idDatoAdicionalDetalleFactura;
        private string _nombre;
        private string _descripcion;
        private long _idDetalleFactura;

        public long IdDatoAdicionalDetalleFactura
        {
            get
            {
                return _idDatoAdicionalDetalleFactura;
            }
            set
            {
                // Writes only when the value differs, but for a long the field ends equal to value
                // either way, so setting 5 then 5 again leaves 5.
                if (!(_idDatoAdicionalDetalleFactura == value))
                {
                    _idDatoAdicionalDetalleFactura = value;
                }
            }
        }

        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                // Operators.CompareString treats null and an empty string as equal, so assigning
                // "" while the field is null leaves it null, and assigning null over "" keeps "".
                // Callers that must tell the two apart cannot do it through this setter.
                if (Operators.CompareString(_nombre, value, false) != 0)
                {
                    _nombre = value;
                }
            }
        }

        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                // Same null-versus-empty rule as Nombre: a description cleared to "" may still
                // read back as null if it was never set.
                if (Operators.CompareString(_descripcion, value, false) != 0)
                {
                    _descripcion = value;
                }
            }
        }

        /// <summary>
        /// Parent link; it stays 0 until a caller assigns it.
        /// </summary>
        public long IdDetalleFactura
        {
            get
            {
                return _idDetalleFactura;
            }
            set
            {
                if (!(_idDetalleFactura == value))
                {
                    _idDetalleFactura = value;
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Same shape as the detail-level pair above, but linked to its parent through IdFactura
    /// instead of a detail id.
    /// </summary>
    public class ENTDatoAdicionalFactura
    {

        #region Propiedades
        private long _idDatoAdicionalFactura;
        private string _nombre;
        private string _descripcion;
        private long _idFactura;

        public long IdDatoAdicionalFactura
        {
            get
            {
                return _idDatoAdicionalFactura;
            }
            set
            {
                // Equality guard; the end state is the same as a plain assignment for a long key.
                if (!(_idDatoAdicionalFactura == value))
                {
                    _idDatoAdicionalFactura = value;
                }
            }
        }

        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                // The comparison is binary (third argument false), so "ABC" over "abc" is stored,
                // while "" over null is not.
                if (Operators.CompareString(_nombre, value, false) != 0)
                {
                    _nombre = value;
                }
            }
        }

        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                if (Operators.CompareString(_descripcion, value, false) != 0)
                {
                    _descripcion = value;
                }
            }
        }

        public long IdFactura
        {
            get
            {
                return _idFactura;
            }
            set
            {
                // Zero means no parent has been assigned yet.
                if (!(_idFactura == value))
                {
                    _idFactura = value;
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// Optional strings with plain setters and no comparison, so here "" does replace null, unlike
    /// the guarded string properties in the other classes. ENTNotaCredito creates one instance in
    /// its constructor, so its ENTDatosOpcionales property starts non-null.
    /// </summary>
    public class ENTDatosOpcionales
    {

        #region Propiedades
        /// <summary>
        /// MailResponsable and UsuarioCreador are stored apart from the EmailResponsable and
        /// UsuarioCreador properties on ENTNotaCredito; nothing in this code copies one into the
        /// other.
        /// </summary>
        private string _mailResponsable;
        private string _usuarioCreador;
        private string _directorioDocumento;
        private string _nombreDocumento;
        public string MailResponsable
        {
            get
            {
                return _mailResponsable;
            }
            set
            {
                // Plain assignment: null, "" and any other text are stored exactly as given.
                _mailResponsable = value;
            }
        }
        public string UsuarioCreador
        {
            get
            {
                return _usuarioCreador;
            }
            set
            {
                _usuarioCreador = value;
            }
        }
        public string DirectorioDocumento
        {
            get
            {
                return _directorioDocumento;
            }
            set
            {
                _directorioDocumento = value;
            }
        }
        public string NombreDocumento
        {
            get
            {
                return _nombreDocumento;
            }
            set
            {
                _nombreDocumento = value;
            }
        }

        #endregion

    }
    /// <summary>
    /// Two-value holder. ENTNotaCredito leaves its reference to this type null, so a reader must
    /// check for null before using FacturadorManual or UsaDirectorio.
    /// </summary>
    public class DatosFacturadorManual
    {

        #region Propiedades
        private bool _FacturadorManual;
        /// <summary>
        /// Kept as an int, not a bool, so any integer is accepted; nothing here limits its range.
        /// </summary>
        private int _UsaDirectorio;
        public bool FacturadorManual
        {
            get
            {
                return _FacturadorManual;
            }
            set
            {
                _FacturadorManual = value;
            }
        }
        public int UsaDirectorio
        {
            get
            {
                return _UsaDirectorio;
            }
            set
            {
                _UsaDirectorio = value;
            }
        }

        #endregion
    }
    /// <summary>
    /// Header of the document: issuer and buyer fields, a reference to an earlier document
    /// (CodDocModificado, NumDocModificado, FechaEmisionDocModificado), totals, ten free text slots
    /// and several child lists. Per-line taxes and line extra data can be held both in the flat
    /// lists on this header and inside each ENTDetalleNotaCredito. Nothing here syncs the two
    /// places or fills the children's IdNotaCredito.
    /// </summary>
    public class ENTNotaCredito
    {

        #region Propiedades
        private long _idNotaCredito;
        private string _autorizacionSRI;
        /// <summary>
        /// The only nullable date on the header, so "not yet authorized" can be stored as null; the
        /// other two dates fall back to DateTime.MinValue when never set.
        /// </summary>
        private DateTime? _fechaAutorizacion;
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
        /// <summary>
        /// A DateTime field, so an unset value reads back as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _fechaEmision;
        private string _direccionEstablecimiento;
        private string _contribuyenteEspecial;
        private string _obligadoContabilidad;
        private string _tipoIdentificacionComprador;
        private string _razonSocialComprador;
        private string _identificacionComprador;
        private string _rise;
        private string _codDocModificado;
        private string _numDocModificado;
        private DateTime _fechaEmisionDocModificado;
        /// <summary>
        /// TotalSinImpuesto and ValorModificacion are stored as given; no code here sums them from
        /// the detail lines or tax rows.
        /// </summary>
        private decimal _totalSinImpuesto;
        private decimal _valorModificacion;
        private string _motivoModificacion;
        private string _moneda;
        /// <summary>
        /// Any int is accepted; no set of allowed states is enforced.
        /// </summary>
        private int _estado;
        private string _SecuencialERP;
        /// <summary>
        /// These collection fields are filled by the constructor, but the public setters take any
        /// reference, null included, so a caller can put null back.
        /// </summary>
        private List<ENTNotaCreditoImpuesto> _eNTNotaCreditoImpuesto;
        private List<ENTDatoAdicionalNotaCredito> _eNTDatoAdicionalNotaCredito;
        private List<ENTDetalleNotaCredito> _eNTDetalleNotaCredito;
        private List<ENTDetalleNotaCreditoImpuesto> _eNTDetalleNotaCreditoImpuesto;
        private List<ENTDatoAdicionalDetalleNotaCredito> _eNTDatoAdicionalDetalleNotaCredito;
        private ENTDatosOpcionales _eNTDatosOpcionales;
        private List<ENTCompensacion> _eNTNotaCreditoCompensacion;
        /// <summary>
        /// Ten free text slots with plain setters, stored without comparison or trimming.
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
        /// <summary>
        /// Separate from ENTDatosOpcionales.MailResponsable; the two can hold different values.
        /// </summary>
        private string _EmailResponsable;
        private string _CodigoTransaccionERP;
        private string _usuarioTransaccionERP;
        private string _UsuarioCreador;
        /// <summary>
        /// Set to null by the constructor, unlike the other nested object; see
        /// DatosFacturadorManual.
        /// </summary>
        private DatosFacturadorManual _DatosFacturadorManual;

        /// <summary>
        /// Plain assignment, so "" is kept as "" here, unlike the guarded string properties below.
        /// </summary>
        public string Campo1
        {
            get
            {
                return _campo1;
            }
            set
            {
                _campo1 = value;
            }
        }
        public string Campo2
        {
            get
            {
                return _campo2;
            }
            set
            {
                _campo2 = value;
            }
        }
        public string Campo3
        {
            get
            {
                return _campo3;
            }
            set
            {
                _campo3 = value;
            }
        }
        public string Campo4
        {
            get
            {
                return _campo4;
            }
            set
            {
                _campo4 = value;
            }
        }
        public string Campo5
        {
            get
            {
                return _campo5;
            }
            set
            {
                _campo5 = value;
            }
        }
        public string Campo6
        {
            get
            {
                return _campo6;
            }
            set
            {
                _campo6 = value;
            }
        }
        public string Campo7
        {
            get
            {
                return _campo7;
            }
            set
            {
                _campo7 = value;
            }
        }
        public string Campo8
        {
            get
            {
                return _campo8;
            }
            set
            {
                _campo8 = value;
            }
        }
        public string Campo9
        {
            get
            {
                return _campo9;
            }
            set
            {
                _campo9 = value;
            }
        }
        public string Campo10
        {
            get
            {
                return _campo10;
            }
            set
            {
                _campo10 = value;
            }
        }

        /// <summary>
        /// Unguarded setter; null and "" are stored as given.
        /// </summary>
        public string EmailResponsable
        {
            get
            {
                return _EmailResponsable;
            }
            set
            {
                _EmailResponsable = value;
            }
        }

        /// <summary>
        /// The getter returns the list itself, not a copy, so Add or Remove on the result changes
        /// this header's data directly.
        /// </summary>
        public List<ENTDatoAdicionalDetalleNotaCredito> ENTDatoAdicionalDetalleNotaCredito
        {
            get
            {
                return _eNTDatoAdicionalDetalleNotaCredito;
            }
            set
            {
                _eNTDatoAdicionalDetalleNotaCredito = value;
            }
        }

        /// <summary>
        /// Plain pass-through string; nothing checks its format.
        /// </summary>
        public string CodigoTransaccionERP
        {
            get
            {
                return _CodigoTransaccionERP;
            }
            set
            {
                _CodigoTransaccionERP = value;
            }
        }
        public string UsuarioTransaccionERP
        {
            get
            {
                return _usuarioTransaccionERP;
            }
            set
            {
                _usuarioTransaccionERP = value;
            }
        }

        /// <summary>
        /// Same name as ENTDatosOpcionales.UsuarioCreador but a separate value.
        /// </summary>
        public string UsuarioCreador
        {
            get
            {
                return _UsuarioCreador;
            }
            set
            {
                _UsuarioCreador = value;
            }
        }

        /// <summary>
        /// Zero until assigned. Child rows refer to this value through their own IdNotaCredito,
        /// which must be set by the caller.
        /// </summary>
        public long IdNotaCredito
        {
            get
            {
                return _idNotaCredito;
            }
            set
            {
                if (!(_idNotaCredito == value))
                {
                    _idNotaCredito = value;
                }
            }
        }

        public string AutorizacionSRI
        {
            get
            {
                return _autorizacionSRI;
            }
            set
            {
                // As with every CompareString guard in this code, setting "" while the field is
                // null leaves it null.
                if (Operators.CompareString(_autorizacionSRI, value, false) != 0)
                {
                    _autorizacionSRI = value;
                }
            }
        }
        /// <summary>
        /// Nullable so a document without authorization can carry no date.
        /// </summary>
        public DateTime? FechaAutorizacion
        {
            get
            {
                return this._fechaAutorizacion;
            }
            set
            {
                // The current and the new value are copied to locals before they are compared.
                DateTime? _fechaAutorizacion = this._fechaAutorizacion;
                DateTime? value2 = value;
                bool? flag;
                // If either side is null, the result is "unknown" (null), which GetValueOrDefault
                // below reads as false, so the new value is written. Null over a date stores null,
                // and a date over null stores the date.
                if (!(_fechaAutorizacion.HasValue & value2.HasValue))
                {
                    flag = null;
                }
                else
                {
                    // Only when both sides hold a date is the result a real bool, from
                    // DateTime.Compare, which looks at ticks only. For example, 10:00 Local over
                    // 10:00 Utc with the same ticks counts as equal, so the stored Kind stays Utc.
                    flag = new bool?(DateTime.Compare(_fechaAutorizacion.GetValueOrDefault(), value2.GetValueOrDefault()) == 0);
                }
                bool? flag2 = flag;
                // Writes unless the two dates were found equal; null over null is also written,
                // and the result is the same.
                if (!flag2.GetValueOrDefault())
                {
                    this._fechaAutorizacion = value;
                }
            }
        }

        /// <summary>
        /// Any int is stored; nothing here checks its range.
        /// </summary>
        public int Ambiente
        {
            get
            {
                return _ambiente;
            }
            set
            {
                if (!(_ambiente == value))
                {
                    _ambiente = value;
                }
            }
        }

        /// <summary>
        /// Same equality guard as Ambiente; only the int value matters.
        /// </summary>
        public int TipoEmision
        {
            get
            {
                return _tipoEmision;
            }
            set
            {
                if (!(_tipoEmision == value))
                {
                    _tipoEmision = value;
                }
            }
        }

        public string RazonSocial
        {
            get
            {
                return _razonSocial;
            }
            set
            {
                if (Operators.CompareString(_razonSocial, value, false) != 0)
                {
                    _razonSocial = value;
                }
            }
        }

        public string NombreComercial
        {
            get
            {
                return _nombreComercial;
            }
            set
            {
                if (Operators.CompareString(_nombreComercial, value, false) != 0)
                {
                    _nombreComercial = value;
                }
            }
        }

        public string Ruc
        {
            get
            {
                return _ruc;
            }
            set
            {
                if (Operators.CompareString(_ruc, value, false) != 0)
                {
                    _ruc = value;
                }
            }
        }

        /// <summary>
        /// Stored as given. No length check or check-digit test is done here, so any text, or null,
        /// is kept.
        /// </summary>
        public string ClaveAcceso
        {
            get
            {
                return _claveAcceso;
            }
            set
            {
                if (Operators.CompareString(_claveAcceso, value, false) != 0)
                {
                    _claveAcceso = value;
                }
            }
        }

        public string CodigoDocumento
        {
            get
            {
                return _codigoDocumento;
            }
            set
            {
                if (Operators.CompareString(_codigoDocumento, value, false) != 0)
                {
                    _codigoDocumento = value;
                }
            }
        }

        public string Establecimiento
        {
            get
            {
                return _establecimiento;
            }
            set
            {
                if (Operators.CompareString(_establecimiento, value, false) != 0)
                {
                    _establecimiento = value;
                }
            }
        }

        public string PuntoEmision
        {
            get
            {
                return _puntoEmision;
            }
            set
            {
                if (Operators.CompareString(_puntoEmision, value, false) != 0)
                {
                    _puntoEmision = value;
                }
            }
        }

        /// <summary>
        /// A string, not a number, so leading zeros such as "000123" are kept exactly.
        /// </summary>
        public string Secuencial
        {
            get
            {
                return _secuencial;
            }
            set
            {
                if (Operators.CompareString(_secuencial, value, false) != 0)
                {
                    _secuencial = value;
                }
            }
        }

        public string DireccionMatriz
        {
            get
            {
                return _direccionMatriz;
            }
            set
            {
                if (Operators.CompareString(_direccionMatriz, value, false) != 0)
                {
                    _direccionMatriz = value;
                }
            }
        }

        public DateTime FechaEmision
        {
            get
            {
                return _fechaEmision;
            }
            set
            {
                // DateTime.Compare uses ticks only: a new value with the same instant but a
                // different Kind is not written, and the old Kind stays.
                if (DateTime.Compare(_fechaEmision, value) != 0)
                {
                    _fechaEmision = value;
                }
            }
        }

        public string DireccionEstablecimiento
        {
            get
            {
                return _direccionEstablecimiento;
            }
            set
            {
                if (Operators.CompareString(_direccionEstablecimiento, value, false) != 0)
                {
                    _direccionEstablecimiento = value;
                }
            }
        }

        public string ContribuyenteEspecial
        {
            get
            {
                return _contribuyenteEspecial;
            }
            set
            {
                if (Operators.CompareString(_contribuyenteEspecial, value, false) != 0)
                {
                    _contribuyenteEspecial = value;
                }
            }
        }

        public string ObligadoContabilidad
        {
            get
            {
                return _obligadoContabilidad;
            }
            set
            {
                if (Operators.CompareString(_obligadoContabilidad, value, false) != 0)
                {
                    _obligadoContabilidad = value;
                }
            }
        }

        public string TipoIdentificacionComprador
        {
            get
            {
                return _tipoIdentificacionComprador;
            }
            set
            {
                if (Operators.CompareString(_tipoIdentificacionComprador, value, false) != 0)
                {
                    _tipoIdentificacionComprador = value;
                }
            }
        }

        public string RazonSocialComprador
        {
            get
            {
                return _razonSocialComprador;
            }
            set
            {
                if (Operators.CompareString(_razonSocialComprador, value, false) != 0)
                {
                    _razonSocialComprador = value;
                }
            }
        }

        public string IdentificacionComprador
        {
            get
            {
                return _identificacionComprador;
            }
            set
            {
                if (Operators.CompareString(_identificacionComprador, value, false) != 0)
                {
                    _identificacionComprador = value;
                }
            }
        }

        public string Rise
        {
            get
            {
                return _rise;
            }
            set
            {
                if (Operators.CompareString(_rise, value, false) != 0)
                {
                    _rise = value;
                }
            }
        }

        public string CodDocModificado
        {
            get
            {
                return _codDocModificado;
            }
            set
            {
                if (Operators.CompareString(_codDocModificado, value, false) != 0)
                {
                    _codDocModificado = value;
                }
            }
        }

        public string NumDocModificado
        {
            get
            {
                return _numDocModificado;
            }
            set
            {
                if (Operators.CompareString(_numDocModificado, value, false) != 0)
                {
                    _numDocModificado = value;
                }
            }
        }

        public DateTime FechaEmisionDocModificado
        {
            get
            {
                return _fechaEmisionDocModificado;
            }
            set
            {
                // Same tick-only comparison as FechaEmision; unset reads as DateTime.MinValue.
                if (DateTime.Compare(_fechaEmisionDocModificado, value) != 0)
                {
                    _fechaEmisionDocModificado = value;
                }
            }
        }

        public decimal TotalSinImpuesto
        {
            get
            {
                return _totalSinImpuesto;
            }
            set
            {
                // decimal.Compare ignores scale, so 10.00m over a stored 10.0m counts as equal and
                // 10.0m stays. Code that depends on trailing zeros, as in formatted output, sees
                // the first value set.
                if (decimal.Compare(_totalSinImpuesto, value) != 0)
                {
                    _totalSinImpuesto = value;
                }
            }
        }

        public decimal ValorModificacion
        {
            get
            {
                return _valorModificacion;
            }
            set
            {
                // Same scale rule: 5.50m over 5.5m is not written.
                if (decimal.Compare(_valorModificacion, value) != 0)
                {
                    _valorModificacion = value;
                }
            }
        }

        public string MotivoModificacion
        {
            get
            {
                return _motivoModificacion;
            }
            set
            {
                if (Operators.CompareString(_motivoModificacion, value, false) != 0)
                {
                    _motivoModificacion = value;
                }
            }
        }

        public string Moneda
        {
            get
            {
                return _moneda;
            }
            set
            {
                if (Operators.CompareString(_moneda, value, false) != 0)
                {
                    _moneda = value;
                }
            }
        }

        public int Estado
        {
            get
            {
                return _estado;
            }
            set
            {
                if (!(_estado == value))
                {
                    _estado = value;
                }
            }
        }



        /// <summary>
        /// Guarded like the other strings; the field keeps null when "" is assigned to an unset
        /// value.
        /// </summary>
        public string SecuencialERP
        {
            get
            {
                return _SecuencialERP;
            }
            set
            {
                if (Operators.CompareString(_SecuencialERP, value, false) != 0)
                {
                    _SecuencialERP = value;
                }
            }
        }


        /// <summary>
        /// Header-level tax rows; nothing checks that their Valor amounts match the totals above.
        /// </summary>
        public List<ENTNotaCreditoImpuesto> ENTNotaCreditoImpuesto
        {
            get
            {
                return _eNTNotaCreditoImpuesto;
            }
            set
            {
                _eNTNotaCreditoImpuesto = value;
            }
        }

        public List<ENTDatoAdicionalNotaCredito> ENTDatoAdicionalNotaCredito
        {
            get
            {
                return _eNTDatoAdicionalNotaCredito;
            }
            set
            {
                _eNTDatoAdicionalNotaCredito = value;
            }
        }

        public List<ENTDetalleNotaCredito> ENTDetalleNotaCredito
        {
            get
            {
                return _eNTDetalleNotaCredito;
            }
            set
            {
                _eNTDetalleNotaCredito = value;
            }
        }

        /// <summary>
        /// Flat per-line tax list kept beside the per-line lists inside each ENTDetalleNotaCredito;
        /// neither is built from the other.
        /// </summary>
        public List<ENTDetalleNotaCreditoImpuesto> ENTDetalleNotaCreditoImpuesto
        {
            get
            {
                return _eNTDetalleNotaCreditoImpuesto;
            }
            set
            {
                _eNTDetalleNotaCreditoImpuesto = value;
            }
        }

        /// <summary>
        /// Starts as the instance made in the constructor; the setter can replace it with null.
        /// </summary>
        public ENTDatosOpcionales ENTDatosOpcionales
        {
            get
            {
                return _eNTDatosOpcionales;
            }
            set
            {
                _eNTDatosOpcionales = value;
            }
        }

        /// <summary>
        /// Null until a caller assigns an object; callers must check before reading its members.
        /// </summary>
        public DatosFacturadorManual DatosFacturadorManual
        {
            get
            {
                return _DatosFacturadorManual;
            }
            set
            {
                _DatosFacturadorManual = value;
            }
        }
        /// <summary>
        /// Element type ENTCompensacion; the constructor starts it as an empty list.
        /// </summary>
        public List<ENTCompensacion> ENTNotaCreditoCompensacion
        {
            get
            {
                return _eNTNotaCreditoCompensacion;
            }
            set
            {
                _eNTNotaCreditoCompensacion = value;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Sets up each collection and the ENTDatosOpcionales holder, so a new header can take
        /// children right away. Only DatosFacturadorManual is left null.
        /// </summary>
        public ENTNotaCredito()
            : base()
        {
            _eNTNotaCreditoImpuesto = new List<ENTNotaCreditoImpuesto>();
            _eNTDatoAdicionalNotaCredito = new List<ENTDatoAdicionalNotaCredito>();
            _eNTDetalleNotaCredito = new List<ENTDetalleNotaCredito>();
            _eNTDetalleNotaCreditoImpuesto = new List<ENTDetalleNotaCreditoImpuesto>();
            _eNTDatoAdicionalDetalleNotaCredito = new List<ENTDatoAdicionalDetalleNotaCredito>();
            _eNTDatosOpcionales = new ENTDatosOpcionales();
            _eNTNotaCreditoCompensacion = new List<ENTCompensacion>();
            // Assigning null explicitly gives the same result as the field default and shows that
            // this reference starts empty.
            _DatosFacturadorManual = null;
        }
        #endregion
    }
    /// <summary>
    /// Header-level tax row: code, rate code, taxable base, rate and amount, linked to a header
    /// through IdNotaCredito.
    /// </summary>
    public class ENTNotaCreditoImpuesto
    {

        #region Propiedades
        private long _idNotaCreditoImpuesto;
        /// <summary>
        /// Codigo and CodigoPorcentaje are plain ints; no mapping to names or rates is done here.
        /// </summary>
        private int _codigo;
        private int _codigoPorcentaje;
        private decimal _baseImponible;
        private decimal _tarifa;
        private decimal _valor;
        private long _idNotaCredito;

        public long IdNotaCreditoImpuesto
        {
            get
            {
                return _idNotaCreditoImpuesto;
            }
            set
            {
                if (!(_idNotaCreditoImpuesto == value))
                {
                    _idNotaCreditoImpuesto = value;
                }
            }
        }

        public int Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                if (!(_codigo == value))
                {
                    _codigo = value;
                }
            }
        }

        public int CodigoPorcentaje
        {
            get
            {
                return _codigoPorcentaje;
            }
            set
            {
                if (!(_codigoPorcentaje == value))
                {
                    _codigoPorcentaje = value;
                }
            }
        }

        public decimal BaseImponible
        {
            get
            {
                return _baseImponible;
            }
            set
            {
                if (decimal.Compare(_baseImponible, value) != 0)
                {
                    _baseImponible = value;
                }
            }
        }

        /// <summary>
        /// Tarifa and Valor are independent: Valor is not worked out from BaseImponible times
        /// Tarifa, so a caller must keep them consistent.
        /// </summary>
        public decimal Tarifa
        {
            get
            {
                return _tarifa;
            }
            set
            {
                if (decimal.Compare(_tarifa, value) != 0)
                {
                    _tarifa = value;
                }
            }
        }

        public decimal Valor
        {
            get
            {
                return _valor;
            }
            set
            {
                // Scale-insensitive guard: setting 12.00m over 12m keeps 12.
                if (decimal.Compare(_valor, value) != 0)
                {
                    _valor = value;
                }
            }
        }

        public long IdNotaCredito
        {
            get
            {
                return _idNotaCredito;
            }
            set
            {
                // Parent link; nothing sets it when the row is added to
                // ENTNotaCredito.ENTNotaCreditoImpuesto.
                if (!(_idNotaCredito == value))
                {
                    _idNotaCredito = value;
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Header-level name/description pair with guarded string setters, so "" over null keeps null.
    /// </summary>
    public class ENTDatoAdicionalNotaCredito
    {

        #region Propiedades
        private long _idDatoAdicionalNotaCredito;
        private string _nombre;
        private string _descripcion;
        private long _idNotaCredito;

        public long IdDatoAdicionalNotaCredito
        {
            get
            {
                return _idDatoAdicionalNotaCredito;
            }
            set
            {
                if (!(_idDatoAdicionalNotaCredito == value))
                {
                    _idDatoAdicionalNotaCredito = value;
                }
            }
        }

        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                if (Operators.CompareString(_nombre, value, false) != 0)
                {
                    _nombre = value;
                }
            }
        }

        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                if (Operators.CompareString(_descripcion, value, false) != 0)
                {
                    _descripcion = value;
                }
            }
        }

        public long IdNotaCredito
        {
            get
            {
                return _idNotaCredito;
            }
            set
            {
                if (!(_idNotaCredito == value))
                {
                    _idNotaCredito = value;
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Pair with contact fields for a detail line. Unlike the other child classes, its setters
    /// assign without comparison, so "" replaces null here.
    /// </summary>
    public class ENTDatoAdicionalDetalleNotaCredito
    {

        #region Propiedades
        /// <summary>
        /// Parent detail link; it keeps 0 until set.
        /// </summary>
        private long _idDetalleNotaCredito;
        private string _descripcion;
        private long _idDatoAdicionalDetalleNotaCredito;

        /// <summary>
        /// Kept as a long even though the public IdCliente property takes and gives strings.
        /// </summary>
        private long _idCliente;
        private string _correo;
        private string _telefono;
        private string _dirección;
        private string _nombre;

        public long IdDetalleNotaCredito
        {
            get
            {
                return _idDetalleNotaCredito;
            }
            set
            {
                _idDetalleNotaCredito = value;
            }
        }

        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                _descripcion = value;
            }
        }

        public long IdDatoAdicionalDetalleNotaCredito
        {
            get
            {
                return _idDatoAdicionalDetalleNotaCredito;
            }
            set
            {
                _idDatoAdicionalDetalleNotaCredito = value;
            }
        }

        /// <summary>
        /// String view over a numeric field: the text is converted on every set and get.
        /// </summary>
        public string IdCliente
        {
            get
            {
                // An unset field gives the text "0", never null.
                return Conversions.ToString(this._idCliente);
            }
            set
            {
                // Conversions.ToLong parses the text. Text such as "abc" that cannot be read as a
                // number makes the setter throw, and the old value stays.
                this._idCliente = Conversions.ToLong(value);
            }
        }

        public string Correo
        {
            get
            {
                return _correo;
            }
            set
            {
                _correo = value;
            }
        }

        public string Telefono
        {
            get
            {
                return _telefono;
            }
            set
            {
                _telefono = value;
            }
        }

        /// <summary>
        /// The identifier has an accented letter; code that maps properties by name must use the
        /// same spelling.
        /// </summary>
        public string Dirección
        {
            get
            {
                return _dirección;
            }
            set
            {
                _dirección = value;
            }
        }

        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                _nombre = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// Detail line: codes, description, quantities and prices, plus its own lists of extra data and
    /// taxes. These nested lists are separate from the same-typed flat lists on ENTNotaCredito.
    /// </summary>
    public class ENTDetalleNotaCredito
    {
        #region Propiedades
        private long _idDetalleNotaCredito;
        private string _codigoPrincipal;
        private string _codigoAuxiliar;
        private string _descripcion;
        private decimal _cantidad;
        private decimal _precioUnitario;
        private decimal _descuento;
        /// <summary>
        /// Stored as given; no code here computes Cantidad times PrecioUnitario minus Descuento.
        /// </summary>
        private decimal _precioTotalSinImpuesto;
        private long _idNotaCredito;
        private List<ENTDatoAdicionalDetalleNotaCredito> _eNTDatoAdicionalDetalleNotaCredito;
        private List<ENTDetalleNotaCreditoImpuesto> _eNTDetalleNotaCreditoImpuesto;
        #endregion
        public long IdDetalleNotaCredito
        {
            get
            {
                return _idDetalleNotaCredito;
            }
            set
            {
                if (!(_idDetalleNotaCredito == value))
                {
                    _idDetalleNotaCredito = value;
                }
            }
        }
        public string CodigoPrincipal
        {
            get
            {
                return _codigoPrincipal;
            }
            set
            {
                // As elsewhere, "" over a null code keeps null.
                if (Operators.CompareString(_codigoPrincipal, value, false) != 0)
                {
                    _codigoPrincipal = value;
                }
            }
        }
        public string CodigoAuxiliar
        {
            get
            {
                return _codigoAuxiliar;
            }
            set
            {
                if (Operators.CompareString(_codigoAuxiliar, value, false) != 0)
                {
                    _codigoAuxiliar = value;
                }
            }
        }
        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                if (Operators.CompareString(_descripcion, value, false) != 0)
                {
                    _descripcion = value;
                }
            }
        }
        public decimal Cantidad
        {
            get
            {
                return _cantidad;
            }
            set
            {
                // Scale-insensitive guard: 2.000m over 2m keeps 2.
                if (decimal.Compare(_cantidad, value) != 0)
                {
                    _cantidad = value;
                }
            }
        }
        public decimal PrecioUnitario
        {
            get
            {
                return _precioUnitario;
            }
            set
            {
                if (decimal.Compare(_precioUnitario, value) != 0)
                {
                    _precioUnitario = value;
                }
            }
        }
        /// <summary>
        /// Exposed as nullable but backed by a plain decimal, so the getter always returns a value,
        /// 0 when never set.
        /// </summary>
        public decimal? Descuento
        {
            get
            {
                return new decimal?(this._descuento);
            }
            set
            {
                // The stored amount and the incoming nullable are copied to locals before they are
                // compared.
                decimal num = this._descuento;
                decimal? nullable = value;
                bool? flag;
                // A null input makes the comparison result null, which GetValueOrDefault reads as
                // false, so the write below runs.
                if (!nullable.HasValue)
                {
                    flag = null;
                }
                else {
                    // With a real value, equality is tested by decimal.Compare; 3.50m over 3.5m
                    // counts as equal and is not written.
                    flag = new bool?(decimal.Compare(num, nullable.GetValueOrDefault()) == 0);
                }
                bool? nullable2 = flag;
                // Runs when the value differs or was null.
                if (!nullable2.GetValueOrDefault())
                {
                    // GetValueOrDefault turns a null input into 0, so setting Descuento to null
                    // stores 0 and reads back as 0.
                    this._descuento = nullable.GetValueOrDefault();
                }
            }
        }
        public decimal PrecioTotalSinImpuesto
        {
            get
            {
                return _precioTotalSinImpuesto;
            }
            set
            {
                // Same scale-insensitive rule as the other decimals.
                if (decimal.Compare(_precioTotalSinImpuesto, value) != 0)
                {
                    _precioTotalSinImpuesto = value;
                }
            }
        }
        public long IdNotaCredito
        {
            get
            {
                return _idNotaCredito;
            }
            set
            {
                // Parent link; adding the line to a header's list does not fill it.
                if (!(_idNotaCredito == value))
                {
                    _idNotaCredito = value;
                }
            }
        }

        /// <summary>
        /// Returns the live list created in the constructor, unless a caller has replaced it
        /// through this setter.
        /// </summary>
        public List<ENTDatoAdicionalDetalleNotaCredito> ENTDatoAdicionalDetalleNotaCredito
        {
            get
            {
                return _eNTDatoAdicionalDetalleNotaCredito;
            }
            set
            {
                _eNTDatoAdicionalDetalleNotaCredito = value;
            }
        }

        public List<ENTDetalleNotaCreditoImpuesto> ENTDetalleNotaCreditoImpuesto
        {
            get
            {
                return _eNTDetalleNotaCreditoImpuesto;
            }
            set
            {
                _eNTDetalleNotaCreditoImpuesto = value;
            }
        }

        #region Constructor
        /// <summary>
        /// Both nested lists start empty, so Add works on a new line without a null check.
        /// </summary>
        public ENTDetalleNotaCredito() : base()
        {
            _eNTDatoAdicionalDetalleNotaCredito = new List<ENTDatoAdicionalDetalleNotaCredito>();
            _eNTDetalleNotaCreditoImpuesto = new List<ENTDetalleNotaCreditoImpuesto>();
        }
        #endregion
    }
    /// <summary>
    /// Per-line tax row, same shape as ENTNotaCreditoImpuesto but linked to a detail line through
    /// IdDetalleNotaCredito.
    /// </summary>
    public class ENTDetalleNotaCreditoImpuesto
    {

        #region Propiedades
        private long _idDetalleNotaCreditoImpuesto;
        private int _codigo;
        private int _codigoPorcentaje;
        private decimal _baseImponible;
        private decimal _tarifa;
        private decimal _valor;
        /// <summary>
        /// Parent line link; it stays 0 until set, even after the row is added to a line's list.
        /// </summary>
        private long _idDetalleNotaCredito;
        public long IdDetalleNotaCreditoImpuesto
        {
            get
            {
                return _idDetalleNotaCreditoImpuesto;
            }
            set
            {
                if (!(_idDetalleNotaCreditoImpuesto == value))
                {
                    _idDetalleNotaCreditoImpuesto = value;
                }
            }
        }
        /// <summary>
        /// Plain int code; nothing here checks it against a list of allowed values.
        /// </summary>
        public int Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                if (!(_codigo == value))
                {
                    _codigo = value;
                }
            }
        }
        public int CodigoPorcentaje
        {
            get
            {
                return _codigoPorcentaje;
            }
            set
            {
                if (!(_codigoPorcentaje == value))
                {
                    _codigoPorcentaje = value;
                }
            }
        }
        public decimal BaseImponible
        {
            get
            {
                return _baseImponible;
            }
            set
            {
                if (decimal.Compare(_baseImponible, value) != 0)
                {
                    _baseImponible = value;
                }
            }
        }
        public decimal Tarifa
        {
            get
            {
                return _tarifa;
            }
            set
            {
                // Rate stored as given; no percentage or fraction form is enforced.
                if (decimal.Compare(_tarifa, value) != 0)
                {
                    _tarifa = value;
                }
            }
        }
        public decimal Valor
        {
            get
            {
                return _valor;
            }
            set
            {
                // Stored amount, not derived from BaseImponible and Tarifa; equal-value writes
                // with a different scale are skipped.
                if (decimal.Compare(_valor, value) != 0)
                {
                    _valor = value;
                }
            }
        }
        public long IdDetalleNotaCredito
        {
            get
            {
                return _idDetalleNotaCredito;
            }
            set
            {
                // Only the id ties this row to a line when it sits in the flat list on
                // ENTNotaCredito.
                if (!(_idDetalleNotaCredito == value))
                {
                    _idDetalleNotaCredito = value;
                }
            }
        }
        #endregion
    }
}
