/*
 * Holds serializable, partial data classes, each a flat set of auto-implemented properties with no
 * logic, shaped as rows of named result sets for credit and debit notes, receipt of documents,
 * emission points, provinces and product changes. None of the classes calls another or shares
 * state; values are set by whatever fills the rows and read by callers. Being partial, each class
 * can gain members in other declarations without editing these. Nullable properties can hold a
 * database null, while non-nullable value properties fall back to their default (0, false or
 * DateTime.MinValue) when left unset.
 */
namespace CALLEMEX.DLL
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spNotasCreditoAdicional_Consultar_Result
    {
        /// <summary>
        /// Both keys are long, so ids above Int32.MaxValue (2,147,483,647) fit. IdNotaCredito links
        /// this row to its note by value only, since there is no navigation property to follow.
        /// </summary>
        public long IdnotaCreditoAdicional { get; set; }
        public long IdNotaCredito { get; set; }
        /// <summary>
        /// Nombre and Valor are plain strings, so a name and value pair is held without any type
        /// checks, and either one may be null.
        /// </summary>
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spNotasCreditoRecibidas_Consultar_Result
    {
        /// <summary>
        /// IdCompania is int while IdComprobante and IdNotaCredito are long. Casting one of the
        /// long ids to int silently wraps in an unchecked context once it passes 2,147,483,647.
        /// </summary>
        public int IdCompania { get; set; }
        public long IdComprobante { get; set; }
        public long IdNotaCredito { get; set; }
        public string ClaveAcceso { get; set; }
        /// <summary>
        /// XmlFirmado keeps the whole document as one string. Nothing here parses it, so a consumer
        /// must load it into an XML reader before reading any element.
        /// </summary>
        public string XmlFirmado { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spNotasCreditoXML_Consultar_Result
    {
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spNotasDebitoAdicional_Consultar_Result
    {
        /// <summary>
        /// This has the same shape as the credit-note additional row but is keyed by debit-note
        /// ids. The two classes share no base type, so code that handles both must map each one
        /// separately.
        /// </summary>
        public long IdNotaDebitoAdicional { get; set; }
        public long IdNotaDebito { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spNotasDebitoMotivo_Consultar_Result
    {
        public long IdNotaDebitoMotivo { get; set; }
        public long IdNotaDebito { get; set; }
        /// <summary>
        /// Valor is a string, not a number. Any numeric reading of it has to be parsed by the
        /// consumer, and the current culture then decides whether "1,50" or "1.50" is accepted.
        /// </summary>
        public string Razon { get; set; }
        public string Valor { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spNotasDebitoRecibidas_Consultar_Result
    {
        /// <summary>
        /// This mirrors spNotasCreditoRecibidas_Consultar_Result field for field, except that the
        /// third key is IdNotaDebito. The two types are unrelated to the compiler.
        /// </summary>
        public int IdCompania { get; set; }
        public long IdComprobante { get; set; }
        public long IdNotaDebito { get; set; }
        public string ClaveAcceso { get; set; }
        public string XmlFirmado { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spNotasDebitoXML_Consultar_Result
    {
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spOpcionesTipoComprobante_Consultar_Result
    {
        public int IdCompania { get; set; }
        public int IdTipoComprobante { get; set; }
        public string TipoComprobante { get; set; }
        public int IdCondicionTipoComprobante { get; set; }
        public string Condicion { get; set; }
        /// <summary>
        /// EstadoCondicion is bool here but string in
        /// spRecepcionCompaniasTipoComprobante_Consultar_Result, so copying it between those two
        /// types needs an explicit conversion.
        /// </summary>
        public bool EstadoCondicion { get; set; }
        public int IdEstado { get; set; }
        public bool Activo { get; set; }
        /// <summary>
        /// FechaCreacion is non-nullable, so an unset value reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public System.DateTime FechaCreacion { get; set; }
        public int IdRecepcionCompaniaTipoComprobante { get; set; }
        /// <summary>
        /// fechaMinSyncERP is nullable. Reading .Value without checking HasValue first throws
        /// InvalidOperationException when the row carried no date.
        /// </summary>
        public Nullable<System.DateTime> fechaMinSyncERP { get; set; }
    }

}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spProducto_Crear_Result
    {
        /// <summary>
        /// IDPRODUCTO is nullable, so a row may come back with only MENSAJE set. Callers should
        /// test HasValue before treating the id as created.
        /// </summary>
        public Nullable<int> IDPRODUCTO { get; set; }
        public string MENSAJE { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spProducto_Modificar_Result
    {
        /// <summary>
        /// This has the same two fields as spProducto_Crear_Result but is a separate type, so the
        /// two results cannot be assigned to each other.
        /// </summary>
        public Nullable<int> IDPRODUCTO { get; set; }
        public string MENSAJE { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spProvincias_Consultar_Result
    {
        /// <summary>
        /// Both IdPais and the Pais text travel in each row, so the country name is repeated per
        /// province instead of being looked up.
        /// </summary>
        public int IdProvincia { get; set; }
        public int IdPais { get; set; }
        public string Pais { get; set; }
        public string Nombre { get; set; }
        public string Codigo { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spPuntoEmision_Consultar_Result
    {
        public int IdPuntoEmision { get; set; }
        public string PuntoEmision { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Activo is a non-null bool while IdEstado is nullable, so a row can be active with no
        /// state id at all.
        /// </summary>
        public bool Activo { get; set; }
        public Nullable<int> IdEstado { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spPuntoEmision_Crear_Result
    {
        /// <summary>
        /// IDPUNTOEMISION is nullable like IDPRODUCTO. A null id paired with a MENSAJE is the only
        /// result shape this class can express besides a populated id.
        /// </summary>
        public Nullable<int> IDPUNTOEMISION { get; set; }
        public string MENSAJE { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spPuntoEmision_Modificar_Result
    {
        public Nullable<int> IDPUNTOEMISION { get; set; }
        public string MENSAJE { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionAprobarComprobantes_Consultar_Result
    {
        public long IdRecepcionComprobante { get; set; }
        public int IdTipoComprobante { get; set; }
        public string TipoComprobante { get; set; }
        /// <summary>
        /// Fecha is nullable but FechaEnviado is not, so only Fecha can signal a missing date; an
        /// unset FechaEnviado shows as DateTime.MinValue.
        /// </summary>
        public Nullable<System.DateTime> Fecha { get; set; }
        public System.DateTime FechaEnviado { get; set; }
        public string RucCompania { get; set; }
        public string Compania { get; set; }
        public string NumeroComprobante { get; set; }
        /// <summary>
        /// ValorTotal is decimal, which stores base-10 amounts exactly. For example, 0.10m + 0.20m
        /// equals 0.30m, with none of the drift that double would give.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public string Correo { get; set; }
        public string XmlAutorizado { get; set; }
        public int IdEstadoComprobante { get; set; }
        public string EstadoComprobante { get; set; }
        public int IdCompania { get; set; }
        /// <summary>
        /// Token and TokenComprobante are two independent strings with no rule tying them together
        /// in this class.
        /// </summary>
        public string Token { get; set; }
        public string TokenComprobante { get; set; }
        public string NumeroAutorizacion { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionCompaniasTipoComprobante_Consultar_Result
    {
        public int IdRecepcionCompaniaTipoComprobante { get; set; }
        public int IdCompania { get; set; }
        public int IdTipoComprobante { get; set; }
        public string TipoComprobante { get; set; }
        public int IdCondicionTipoComprobante { get; set; }
        public string Condicion { get; set; }
        /// <summary>
        /// EstadoCondicion is a string here, unlike the bool in
        /// spOpcionesTipoComprobante_Consultar_Result.
        /// </summary>
        public string EstadoCondicion { get; set; }
        public int IdEstado { get; set; }
        public bool Activo { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        /// <summary>
        /// FechaModificacion is nullable while FechaCreacion is not, so only the modification date
        /// can be absent.
        /// </summary>
        public Nullable<System.DateTime> FechaModificacion { get; set; }
        public Nullable<System.DateTime> fechaMinSyncERP { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionCompaniasTipoComprobante_Crear_Result
    {
        /// <summary>
        /// This result carries an id and a name rather than the code-and-message pair used by other
        /// create results.
        /// </summary>
        public int IdTipoComprobante { get; set; }
        public string Nombre { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionComprobantesXML_Consultar_Result
    {
        /// <summary>
        /// This three-field shape appears again in spRecepcionFacturasXML_Consultar_Result and
        /// spRecepcionGuiasRemisionXML_Consultar_Result as separate types. Comprobante holds the
        /// content as one unparsed string.
        /// </summary>
        public long IdComprobante { get; set; }
        public Nullable<System.DateTime> FechaUltimaModificacion { get; set; }
        public string Comprobante { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionComprobantes_Accesos_Result
    {
        /// <summary>
        /// Codigo is nullable while AccesoSRI_Estado is a plain int, so an unset AccesoSRI_Estado
        /// cannot be told apart from 0.
        /// </summary>
        public Nullable<int> Codigo { get; set; }
        public string Mensaje { get; set; }
        public string AccesoSRI_Usuario { get; set; }
        public string AccesoSRI_IDAdicional { get; set; }
        public string AccesoSRI_Password { get; set; }
        public int AccesoSRI_Estado { get; set; }
        /// <summary>
        /// TipoComprobantes is one string, not a collection, so any splitting into parts falls to
        /// the reader.
        /// </summary>
        public string TipoComprobantes { get; set; }
    }
}

namespace CALLEMEX.DLL
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionComprobantes_ConfirmarSync_Result
    {
        /// <summary>
        /// CodigoRespuesta is non-nullable, unlike the nullable Codigo in the other result classes,
        /// so an absent code reads as 0.
        /// </summary>
        public int CodigoRespuesta { get; set; }
        public string MensajeRespuesta { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionComprobantes_Consultar_Result
    {
        public long IdRecepcionComprobante { get; set; }
        public int IdTipoComprobante { get; set; }
        public string TipoComprobante { get; set; }
        public Nullable<System.DateTime> Fecha { get; set; }
        public System.DateTime FechaEnviado { get; set; }
        public string RucCompania { get; set; }
        public string Compania { get; set; }
        public string NumeroComprobante { get; set; }
        public decimal ValorTotal { get; set; }
        public int IdEstadoComprobante { get; set; }
        public string EstadoComprobante { get; set; }
        public int IdCompania { get; set; }
        public string TokenComprobante { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public string Correo { get; set; }
        public string XmlAutorizado { get; set; }
        public string Token { get; set; }
        public string NumeroAutorizacion { get; set; }
        public string ClaveAcceso { get; set; }
        public string ImagenCompania { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionComprobantes_DetenerProceso_Result
    {
        /// <summary>
        /// Both fields may be null, so a row with neither a code nor a message is representable.
        /// </summary>
        public Nullable<int> Codigo { get; set; }
        public string Mensaje { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionComprobantes_Distribuir_Result
    {
        /// <summary>
        /// Every field here is either a nullable int or a string, so a row can arrive with nothing
        /// set at all.
        /// </summary>
        public Nullable<int> NumeroError { get; set; }
        public Nullable<int> SeveridadError { get; set; }
        public Nullable<int> EstadoErrorNumero { get; set; }
        public string NombreProcedimientoError { get; set; }
        public Nullable<int> LineaError { get; set; }
        public string MensajeError { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionComprobantes_Registrar_Result
    {
        /// <summary>
        /// IdRecepcionComprobante is int here but long in the Consultar results, so an id above
        /// 2,147,483,647 cannot be stored in this type.
        /// </summary>
        public int IdRecepcionComprobante { get; set; }
        public Nullable<int> Codigo { get; set; }
        public string Mensaje { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionComprobantes_TokenConsultar_Result
    {
        public Nullable<int> Codigo { get; set; }
        public string Respuesta { get; set; }
        /// <summary>
        /// All three ids are nullable ints, so each one needs a HasValue check before use,
        /// independently of Codigo.
        /// </summary>
        public Nullable<int> IdTipoComprobante { get; set; }
        public Nullable<int> IdRecepcionComprobante { get; set; }
        public Nullable<int> IdDocumento { get; set; }
        public string ClaveAcceso { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionComprobantes_ValidarNuevos_Result
    {
        public Nullable<int> Codigo { get; set; }
        public string Mensaje { get; set; }
        /// <summary>
        /// Comprobantes is a single string alongside the code and message.
        /// </summary>
        public string Comprobantes { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionFacturasAdicional_Consultar_Result
    {
        /// <summary>
        /// Unlike the note additional rows, this one carries no parent id, so the owning record is
        /// not identifiable from the row itself.
        /// </summary>
        public long IdRecepcionFacturaAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionFacturasImpuesto_Consultar_Result
    {
        public long IdRecepcionFacturaImpuesto { get; set; }
        /// <summary>
        /// Codigo and CodigoPorcentaje are ints, while the money fields are decimals. Nothing in
        /// the class links Valor to BaseImponible, so a pair such as 100.00 and 12.00 is stored
        /// exactly as given.
        /// </summary>
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal DescuentoAdicional { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionFacturasXML_Consultar_Result
    {
        public long IdComprobante { get; set; }
        public Nullable<System.DateTime> FechaUltimaModificacion { get; set; }
        public string Comprobante { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionGuiasRemisionAdicional_Consultar_Result
    {
        /// <summary>
        /// Like the invoice additional row, this one has no parent id, only its own key with Nombre
        /// and Valor.
        /// </summary>
        public long IdRecepcionGuiaRemisionAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionGuiasRemisionDetalleAdicional_Consultar_Result
    {
        /// <summary>
        /// Same shape as the guia additional row but with its own key, so the two cannot be stored
        /// in one typed list without mapping.
        /// </summary>
        public long IdRecepcionGuiaRemisionDetalleAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionGuiasRemisionDetalle_Consultar_Result
    {
        /// <summary>
        /// One flat row mixes fields under two keys, IdRecepcionGuiaRemisionDestinatario and
        /// IdRecepcionGuiaRemisionDetalle, with no nested collection.
        /// </summary>
        public long IdRecepcionGuiaRemisionDestinatario { get; set; }
        public string IdentificacionDestinatario { get; set; }
        public string RazonSocialDestinatario { get; set; }
        public string DireccionDestinatario { get; set; }
        public string MotivoTraslado { get; set; }
        public string DocumentoAduaneroUnico { get; set; }
        public string CodigoEstablecimientoDestino { get; set; }
        public string Ruta { get; set; }
        public string CodigoDocumentoSustento { get; set; }
        public string TipoDocumentoSustento { get; set; }
        public string NumeroDocumentoSustento { get; set; }
        public string NumeroAutorizacionDocumentoSustento { get; set; }
        /// <summary>
        /// FechaEmisionDocumentoSustento is non-nullable, so a missing date reads as
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime FechaEmisionDocumentoSustento { get; set; }
        public long IdRecepcionGuiaRemisionDetalle { get; set; }
        public string CodigoInterno { get; set; }
        public string CodigoAdicional { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Cantidad is decimal, so fractional quantities such as 2.5 are kept exactly.
        /// </summary>
        public decimal Cantidad { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionGuiasRemisionXML_Consultar_Result
    {
        public long IdComprobante { get; set; }
        public Nullable<System.DateTime> FechaUltimaModificacion { get; set; }
        public string Comprobante { get; set; }
    }
}

namespace CALLEMEX.DLL
{

    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;

    [Serializable()]
    public partial class spRecepcionNotasCreditoAdicional_Consultar_Result
    {
        /// <summary>
        /// Unlike the invoice and guia additional rows, this one carries its parent key,
        /// IdRecepcionNotaCredito, as a long next to its own id.
        /// </summary>
        public long IdRecepcionNotaCreditoAdicional { get; set; }
        public long IdRecepcionNotaCredito { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}
