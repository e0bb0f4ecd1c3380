/*
 * Serializes six kinds of document record into XML text and passes each to its own stored
 * procedure on a drabevo_FEEntities context. Each public method takes a header entity plus one or
 * more child lists. It builds a root element with a CAB header and one child section per list,
 * then reads Usuario and IP from the LoggedUser object in the ASP.NET session. Finally it calls
 * the matching sp..._Crear procedure with the XML string. The methods share no state and can be
 * called in any order, but every one needs a live HttpContext whose session holds a LoggedUser
 * entry.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Web;
using System.Xml.Linq;

namespace CALLEMEX.DLL
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls. Each method returns true once
    /// its procedure call finishes without throwing, and an exception from any step propagates to
    /// the caller.
    /// </summary>
    public class Operaciones
    {


        //OPERACIONES
        #region "FACTURA"
        public bool Factura_Registrar(tblFactura objCabecera,List<tblFacturaDetalle> listaDetalle)
        {
            // Each call opens its own context and builds the whole XML tree before touching the
            // session or the database. A null header or list therefore fails before the user is
            // looked up and before anything is sent.
            drabevo_FEEntities drabevofe = new drabevo_FEEntities();

            // The finished tree has the shape <FCT><CAB IdComprobante="..." ... /><DET><LINEA ...
            // /><LINEA ... /></DET></FCT>. The procedure receives these tag and attribute names,
            // not the entity property names.
            XElement xmldocument = new XElement("FCT");
            XElement xmlCabecera = new XElement("CAB");
            XElement xmlDetalle = new XElement("DET");


            // XAttribute rejects a null value with ArgumentNullException, so every header property
            // read here must hold a value, and a nullable property without one fails the same way.
            // Values are written through XmlConvert formatting: a bool becomes true or false, a
            // DateTime becomes an ISO 8601 string, and a decimal uses a dot separator whatever the
            // current culture.
            xmlCabecera.Add(new XAttribute("IdComprobante", objCabecera.IdComprobante));
            xmlCabecera.Add(new XAttribute("IdFacturaCliente", objCabecera.IdFacturaCliente));
            xmlCabecera.Add(new XAttribute("CodigoDocumento", objCabecera.CodigoDocumento));
            xmlCabecera.Add(new XAttribute("Establecimiento", objCabecera.Establecimiento));
            xmlCabecera.Add(new XAttribute("IdCliente", objCabecera.IdFacturaCliente));
            xmlCabecera.Add(new XAttribute("FechaEmision", objCabecera.FechaEmision));
            xmlCabecera.Add(new XAttribute("ContribuyenteEspecial", objCabecera.ContribuyenteEspecial));
            xmlCabecera.Add(new XAttribute("ObligadoContabilidad", objCabecera.ObligadoContabilidad));
            xmlCabecera.Add(new XAttribute("GuiaRemision", objCabecera.GuiaRemision));
            xmlCabecera.Add(new XAttribute("TotalSinImpuestos", objCabecera.TotalSinImpuestos));
            xmlCabecera.Add(new XAttribute("TotalDescuento", objCabecera.TotalDescuento));
            xmlCabecera.Add(new XAttribute("Propina", objCabecera.Propina));
            xmlCabecera.Add(new XAttribute("ImporteTotal", objCabecera.ImporteTotal));
            xmlCabecera.Add(new XAttribute("Moneda", objCabecera.Moneda));
            xmlCabecera.Add(new XAttribute("ValorRetencionIva", objCabecera.ValorRetencionIva));
            xmlCabecera.Add(new XAttribute("ValorRetencionRenta", objCabecera.ValorRetencionRenta));
            xmlCabecera.Add(new XAttribute("IdCompania", objCabecera.IdCompania));
            // The attribute is named RucCompania while the value comes from the entity's Ruc
            // property, so renaming either side changes different things. Adding a second
            // attribute with a name already on the element throws InvalidOperationException.
            xmlCabecera.Add(new XAttribute("RucCompania", objCabecera.Ruc));
            xmlCabecera.Add(new XAttribute("Activo", objCabecera.Activo));

            // CAB is attached before DET, so the header comes first in the serialized text.
            xmldocument.Add(xmlCabecera);
            // An empty list still produces an empty DET element, so the procedure gets <DET />
            // rather than no section. A null list throws NullReferenceException when the loop
            // starts.
            foreach (tblFacturaDetalle item in listaDetalle)
            {
                // One LINEA per item, in the caller's list order. Nothing here sorts, merges or
                // drops duplicate items.
                XElement nuevaLinea = new XElement("LINEA");
                nuevaLinea.Add(new XAttribute("IdFacturaDetalleCliente", item.IdFacturaDetalleCliente));
                nuevaLinea.Add(new XAttribute("Cantidad", item.Cantidad));
                nuevaLinea.Add(new XAttribute("Descuento", item.Descuento));
                nuevaLinea.Add(new XAttribute("PrecioTotalSinImpuesto", item.PrecioTotalSinImpuesto));
                nuevaLinea.Add(new XAttribute("IdProducto", item.IdProducto));
                nuevaLinea.Add(new XAttribute("IdProductoCliente", item.IdProductoCliente));
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));

                xmlDetalle.Add(nuevaLinea);
            }

            xmldocument.Add(xmlDetalle);
            // Both values come from the same session entry, which is read twice. A missing
            // HttpContext, session or entry raises NullReferenceException, and an entry of another
            // type raises InvalidCastException, before the procedure runs.
            string usuario = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario;
            string ip = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP;
            // XElement.ToString() yields indented XML without a declaration. Whatever the
            // procedure returns is not read, so the true below only means no exception was raised.
            drabevofe.spFactura_Crear(xmldocument.ToString(), usuario, ip);

            return true;

        }
        #endregion

        #region "NOTA DE CREDITO"
        public bool NotaCredito_Registrar(tblNotaCredito objCabecera, List<tblNotaCreditoDetalle> listaDetalle, List< tblNotaCreditoAdicional> objAdicional, tblNotaCreditoImpuesto objImpuesto)
        {
            // Follows the same path as Factura_Registrar with two more sections. ADC is built from
            // the extra-entry list, and IMP is a single element filled from one tax object rather
            // than a list.
            drabevo_FEEntities drabevofe = new drabevo_FEEntities();

            // Shape of the result: <NC><CAB ... /><DET>LINEA*</DET><ADC>ADCI*</ADC><IMP ...
            // /></NC>, with the sections appended in that order.
            XElement xmldocument = new XElement("NC");
            XElement xmlCabecera = new XElement("CAB");
            XElement xmlDetalle = new XElement("DET");
            XElement xmlAdicional = new XElement("ADC");
            XElement xmlImpuesto = new XElement("IMP");


            // This header carries no IdCliente attribute, unlike the one in Factura_Registrar.
            xmlCabecera.Add(new XAttribute("IdComprobante", objCabecera.IdComprobante));
            xmlCabecera.Add(new XAttribute("IdNotaCreditoCliente", objCabecera.IdNotaCreditoCliente));
            xmlCabecera.Add(new XAttribute("CodigoDocumento", objCabecera.CodigoDocumento));
            xmlCabecera.Add(new XAttribute("Establecimiento", objCabecera.Establecimiento));
            xmlCabecera.Add(new XAttribute("FechaEmision", objCabecera.FechaEmision));
            xmlCabecera.Add(new XAttribute("ContribuyenteEspecial", objCabecera.ContribuyenteEspecial));
            xmlCabecera.Add(new XAttribute("ObligadoContabilidad", objCabecera.ObligadoContabilidad));
            // CodigoDocumentoModificado, NumeroDocumentoModificado and FechaEmisionDocSustento are
            // copied as given and are required like every other attribute, since a null value
            // throws.
            xmlCabecera.Add(new XAttribute("CodigoDocumentoModificado", objCabecera.CodigoDocumentoModificado));
            xmlCabecera.Add(new XAttribute("TotalSinImpuestos", objCabecera.TotalSinImpuestos));
            xmlCabecera.Add(new XAttribute("NumeroDocumentoModificado", objCabecera.NumeroDocumentoModificado));
            xmlCabecera.Add(new XAttribute("FechaEmisionDocSustento", objCabecera.FechaEmisionDocSustento));            
            xmlCabecera.Add(new XAttribute("ValorModificacion", objCabecera.ValorModificacion));
            xmlCabecera.Add(new XAttribute("Moneda", objCabecera.Moneda));
            xmlCabecera.Add(new XAttribute("Motivo", objCabecera.Motivo));
            xmlCabecera.Add(new XAttribute("IdCompania", objCabecera.IdCompania));
            xmlCabecera.Add(new XAttribute("RucCompania", objCabecera.Ruc));
            xmlCabecera.Add(new XAttribute("Activo", objCabecera.Activo));

            xmldocument.Add(xmlCabecera);
            // Each LINEA has a client line id, quantity, discount, total and product id, but no
            // IdProductoCliente, unlike the lines in Factura_Registrar.
            foreach (tblNotaCreditoDetalle item in listaDetalle)
            {
                XElement nuevaLinea = new XElement("LINEA");
                nuevaLinea.Add(new XAttribute("IdNotaCreditoDetalleCliente", item.IdNotaCreditoDetalleCliente));
                nuevaLinea.Add(new XAttribute("Cantidad", item.Cantidad));
                nuevaLinea.Add(new XAttribute("Descuento", item.Descuento));
                nuevaLinea.Add(new XAttribute("PrecioTotalSinImpuesto", item.PrecioTotalSinImpuesto));
                nuevaLinea.Add(new XAttribute("IdProducto", item.IdProducto));                
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));

                xmlDetalle.Add(nuevaLinea);
            }

            xmldocument.Add(xmlDetalle);

            // objAdicional is a list despite its name. Each entry becomes an ADCI child of ADC,
            // and an empty list still adds <ADC />.
            foreach (tblNotaCreditoAdicional item in objAdicional)
            {
                XElement nuevaLinea = new XElement("ADCI");
                nuevaLinea.Add(new XAttribute("Nombre", item.Nombre));
                nuevaLinea.Add(new XAttribute("Valor", item.Valor));                
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));                
                xmlAdicional.Add(nuevaLinea);
            }

            xmldocument.Add(xmlAdicional);
            // IMP keeps its values as attributes on itself, so objImpuesto must not be null. This
            // layout holds exactly one tax entry per document.
            xmlImpuesto.Add(new XAttribute("Codigo", objImpuesto.Codigo));
            xmlImpuesto.Add(new XAttribute("CodigoPorcentaje", objImpuesto.CodigoPorcentaje));
            xmlImpuesto.Add(new XAttribute("BaseImponible", objImpuesto.BaseImponible));
            xmlImpuesto.Add(new XAttribute("Valor", objImpuesto.Valor));
            xmlImpuesto.Add(new XAttribute("Activo", objImpuesto.Activo));
            xmldocument.Add(xmlImpuesto);

            // Same session lookup and failure cases as in Factura_Registrar.
            string usuario = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario;
            string ip = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP;

            drabevofe.spNotaCredito_Crear(xmldocument.ToString(), usuario, ip);

            return true;

        }        
        #endregion

        #region "NOTA DE DEBITO"
        public bool NotaDebito_Registrar(tblNotaDebito objCabecera, List<tblNotaDebitoMotivo> listaDetalle, List<tblNotaDebitoAdicional> objAdicional, tblNotaDebitoImpuesto objImpuesto)
        {
            // Mirrors NotaCredito_Registrar under an ND root. Its DET lines come from
            // tblNotaDebitoMotivo items, and IMP gains a Tarifa attribute.
            drabevo_FEEntities drabevofe = new drabevo_FEEntities();

            // Shape of the result: <ND><CAB ... /><DET>LINEA*</DET><ADC>ADCI*</ADC><IMP ...
            // /></ND>.
            XElement xmldocument = new XElement("ND");
            XElement xmlCabecera = new XElement("CAB");
            XElement xmlDetalle = new XElement("DET");
            XElement xmlAdicional = new XElement("ADC");
            XElement xmlImpuesto = new XElement("IMP");


            xmlCabecera.Add(new XAttribute("IdComprobante", objCabecera.IdComprobante));
            xmlCabecera.Add(new XAttribute("IdNotaDebitoCliente", objCabecera.IdNotaDebitoCliente));
            xmlCabecera.Add(new XAttribute("CodigoDocumento", objCabecera.CodigoDocumento));
            xmlCabecera.Add(new XAttribute("Establecimiento", objCabecera.Establecimiento));
            xmlCabecera.Add(new XAttribute("FechaEmision", objCabecera.FechaEmision));
            xmlCabecera.Add(new XAttribute("ContribuyenteEspecial", objCabecera.ContribuyenteEspecial));
            xmlCabecera.Add(new XAttribute("ObligadoContabilidad", objCabecera.ObligadoContabilidad));
            xmlCabecera.Add(new XAttribute("CodigoDocumentoModificado", objCabecera.CodigoDocumentoModificado));
            xmlCabecera.Add(new XAttribute("TotalSinImpuestos", objCabecera.TotalSinImpuestos));
            xmlCabecera.Add(new XAttribute("NumeroDocumentoModificado", objCabecera.NumeroDocumentoModificado));
            // The attribute keeps the short name FechaEmisionDocSustento used by
            // NotaCredito_Registrar while reading the entity's FechaEmisionDocumentoSustento
            // property.
            xmlCabecera.Add(new XAttribute("FechaEmisionDocSustento", objCabecera.FechaEmisionDocumentoSustento));
            // ValorTotal sits where NotaCredito's ValorModificacion sits. This header has no
            // Moneda or Motivo attribute.
            xmlCabecera.Add(new XAttribute("ValorTotal", objCabecera.ValorTotal));            
            xmlCabecera.Add(new XAttribute("IdCompania", objCabecera.IdCompania));
            xmlCabecera.Add(new XAttribute("RucCompania", objCabecera.Ruc));
            xmlCabecera.Add(new XAttribute("Activo", objCabecera.Activo));

            xmldocument.Add(xmlCabecera);
            // Each LINEA here holds only Razon, Valor and Activo, with no quantity, product or
            // line id.
            foreach (tblNotaDebitoMotivo item in listaDetalle)
            {
                XElement nuevaLinea = new XElement("LINEA");
                nuevaLinea.Add(new XAttribute("Razon", item.Razon));                
                nuevaLinea.Add(new XAttribute("Valor", item.Valor));     
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));

                xmlDetalle.Add(nuevaLinea);
            }
            xmldocument.Add(xmlDetalle);

            foreach (tblNotaDebitoAdicional item in objAdicional)
            {
                XElement nuevaLinea = new XElement("ADCI");
                nuevaLinea.Add(new XAttribute("Nombre", item.Nombre));
                nuevaLinea.Add(new XAttribute("Valor", item.Valor));
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));
                xmlAdicional.Add(nuevaLinea);
            }
            xmldocument.Add(xmlAdicional);

            xmlImpuesto.Add(new XAttribute("Codigo", objImpuesto.Codigo));
            xmlImpuesto.Add(new XAttribute("CodigoPorcentaje", objImpuesto.CodigoPorcentaje));
            // Tarifa is the one IMP attribute that NotaCredito_Registrar does not send. It is
            // copied as given, not derived from BaseImponible and Valor.
            xmlImpuesto.Add(new XAttribute("Tarifa", objImpuesto.Tarifa));
            xmlImpuesto.Add(new XAttribute("BaseImponible", objImpuesto.BaseImponible));
            xmlImpuesto.Add(new XAttribute("Valor", objImpuesto.Valor));
            xmlImpuesto.Add(new XAttribute("Activo", objImpuesto.Activo));
            xmldocument.Add(xmlImpuesto);

            string usuario = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario;
            string ip = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP;

            // The XML text and the session values go to spNotaDebito_Crear in the same argument
            // order as the other procedures.
            drabevofe.spNotaDebito_Crear(xmldocument.ToString(), usuario, ip);

            return true;

        }
        #endregion

        #region "RETENCION"
        public bool Retencion_Registrar(tblRetencion objCabecera, List<tblRetencionImpuesto> listaDetalle, List<tblRetencionAdicional> objAdicional)
        {
            // Builds three sections under a RET root: CAB, DET and ADC, with no IMP element. Tax
            // figures travel per line, and each LINEA carries its own Codigo, BaseImponible,
            // PorcentajeRetener and ValorRetenido.
            drabevo_FEEntities drabevofe = new drabevo_FEEntities();

            // Shape of the result: <RET><CAB ... /><DET>LINEA*</DET><ADC>ADCI*</ADC></RET>.
            XElement xmldocument = new XElement("RET");
            XElement xmlCabecera = new XElement("CAB");
            XElement xmlDetalle = new XElement("DET");
            XElement xmlAdicional = new XElement("ADC");

            // The header carries PeriodoFiscal but no totals or Moneda. Any amounts exist only on
            // the lines.
            xmlCabecera.Add(new XAttribute("IdComprobante", objCabecera.IdComprobante));
            xmlCabecera.Add(new XAttribute("IdRetencionCliente", objCabecera.IdRetencionCliente));
            xmlCabecera.Add(new XAttribute("CodigoDocumento", objCabecera.CodigoDocumento));
            xmlCabecera.Add(new XAttribute("Establecimiento", objCabecera.Establecimiento));
            xmlCabecera.Add(new XAttribute("FechaEmision", objCabecera.FechaEmision));
            xmlCabecera.Add(new XAttribute("ContribuyenteEspecial", objCabecera.ContribuyenteEspecial));
            xmlCabecera.Add(new XAttribute("ObligadoContabilidad", objCabecera.ObligadoContabilidad));
            xmlCabecera.Add(new XAttribute("PeriodoFiscal", objCabecera.PeriodoFiscal));            
            xmlCabecera.Add(new XAttribute("IdCompania", objCabecera.IdCompania));
            xmlCabecera.Add(new XAttribute("RucCompania", objCabecera.Ruc));
            xmlCabecera.Add(new XAttribute("Activo", objCabecera.Activo));

            xmldocument.Add(xmlCabecera);
            // Each line names its own supporting document through CodigoDocumentoSustento,
            // NumeroDocumentoSustento and FechaEmisionDocumentoSustento. One header can therefore
            // hold lines whose values point to different documents.
            foreach (tblRetencionImpuesto item in listaDetalle)
            {
                XElement nuevaLinea = new XElement("LINEA");
                nuevaLinea.Add(new XAttribute("Codigo", item.Codigo));                
                nuevaLinea.Add(new XAttribute("CodigoDocumentoSustento", item.CodigoDocumentoSustento));     
                nuevaLinea.Add(new XAttribute("BaseImponible", item.BaseImponible));     
                nuevaLinea.Add(new XAttribute("PorcentajeRetener", item.PorcentajeRetener));     
                // ValorRetenido is sent exactly as given. For example, a base of 100 with
                // PorcentajeRetener 10 is not checked against a value of 10 here.
                nuevaLinea.Add(new XAttribute("ValorRetenido", item.ValorRetenido));     
                nuevaLinea.Add(new XAttribute("NumeroDocumentoSustento", item.NumeroDocumentoSustento));     
                nuevaLinea.Add(new XAttribute("FechaEmisionDocumentoSustento", item.FechaEmisionDocumentoSustento));     
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));

                xmlDetalle.Add(nuevaLinea);
            }
            xmldocument.Add(xmlDetalle);

            foreach (tblRetencionAdicional item in objAdicional)
            {
                XElement nuevaLinea = new XElement("ADCI");
                nuevaLinea.Add(new XAttribute("Nombre", item.Nombre));
                nuevaLinea.Add(new XAttribute("Valor", item.Valor));
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));
                xmlAdicional.Add(nuevaLinea);
            }
            xmldocument.Add(xmlAdicional);
            string usuario = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario;
            string ip = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP;
            // Same session lookup and failure cases as the other methods, then one call to
            // spRetencion_Crear.
            drabevofe.spRetencion_Crear(xmldocument.ToString(), usuario, ip);

            return true;

        }
        #endregion

        #region "GUIA REMISION"
        public bool GuiaRemision_Registrar(tblGuiaRemision objCabecera, List<tblGuiaRemisionDetalle> listaDetalle, List < tblGuiaRemisionDestinatario>listaDestinatario, List<tblGuiaRemisionAdicional> listaAdicional, List<tblGuiaRemisionDetalleAdicional> listaDetalleAdicional)
        {
            // Writes five sections under a GDR root, and this is the only method that guards a
            // header value against null. The section order differs from the parameter order: CAB,
            // DEST, ADC, DADC, then DET last.
            drabevo_FEEntities drabevofe = new drabevo_FEEntities();

            // Shape of the result: <GDR><CAB ...
            // /><DEST>ORDEN*</DEST><ADC>ADCI*</ADC><DADC>ADET*</DADC><DET>LINEA*</DET></GDR>.
            XElement xmldocument = new XElement("GDR");
            XElement xmlCabecera = new XElement("CAB");
            XElement xmlDetalle = new XElement("DET");
            XElement xmlDestinatario = new XElement("DEST");
            XElement xmlcabeceraAdicional = new XElement("ADC");
            XElement xmldetalladaAdicional = new XElement("DADC");


            // XAttribute throws on a null value, so a missing IdGuiaRemisionCliente is sent as an
            // empty string instead; a null yields IdGuiaRemisionCliente="". No other attribute in
            // this file gets this treatment.
            if (objCabecera.IdGuiaRemisionCliente == null)
            {
                xmlCabecera.Add(new XAttribute("IdGuiaRemisionCliente", ""));
            }
            else
            {
                xmlCabecera.Add(new XAttribute("IdGuiaRemisionCliente", objCabecera.IdGuiaRemisionCliente));
            }
            // The header has no IdComprobante attribute. It carries transport data instead: start
            // and end dates, Placa, the carrier's name and RUC, and DireccionPartida.
            xmlCabecera.Add(new XAttribute("CodigoDocumento", objCabecera.CodigoDocumento));
            xmlCabecera.Add(new XAttribute("Establecimiento", objCabecera.Establecimiento));
            xmlCabecera.Add(new XAttribute("FechaInicioTransporte", objCabecera.FechaInicioTransporte));
            xmlCabecera.Add(new XAttribute("FechaFinTransporte", objCabecera.FechaFinTransporte));
            xmlCabecera.Add(new XAttribute("ContribuyenteEspecial", objCabecera.ContribuyenteEspecial));
            xmlCabecera.Add(new XAttribute("ObligadoContabilidad", objCabecera.ObligadoContabilidad));
            xmlCabecera.Add(new XAttribute("Placa", objCabecera.Placa));
            xmlCabecera.Add(new XAttribute("RazonSocialTransportista", objCabecera.RazonSocialTransportista));
            xmlCabecera.Add(new XAttribute("DireccionPartida", objCabecera.DireccionPartida));
            xmlCabecera.Add(new XAttribute("RucTransportista", objCabecera.RucTransportista));
            xmlCabecera.Add(new XAttribute("IdCompania", objCabecera.IdCompania));
            xmlCabecera.Add(new XAttribute("RucCompania", objCabecera.Ruc));
            xmlCabecera.Add(new XAttribute("Activo", objCabecera.Activo));
           
            xmldocument.Add(xmlCabecera);
            // DEST is filled before DET even though listaDetalle is the second parameter. Each
            // entry becomes an ORDEN element carrying both IdGuiaRemisionDestinatarioCliente and
            // IdGuiaRemisionDestinatario.
            foreach (tblGuiaRemisionDestinatario item in listaDestinatario)
            {
                XElement nuevaLinea = new XElement("ORDEN");
                nuevaLinea.Add(new XAttribute("IdGuiaRemisionDestinatarioCliente", item.IdGuiaRemisionDestinatarioCliente));
                nuevaLinea.Add(new XAttribute("IdGuiaRemisionDestinatario", item.IdGuiaRemisionDestinatario));
                nuevaLinea.Add(new XAttribute("RazonSocialDestinatario", item.RazonSocialDestinatario));
                nuevaLinea.Add(new XAttribute("MotivoTraslado", item.MotivoTraslado));
                nuevaLinea.Add(new XAttribute("DireccionDestinatario", item.DireccionDestinatario));
                nuevaLinea.Add(new XAttribute("Ruta", item.Ruta));
                nuevaLinea.Add(new XAttribute("DocumentoAduaneroUnico", item.DocumentoAduaneroUnico));
                nuevaLinea.Add(new XAttribute("CodigoEstablecimientoDestino", item.CodigoEstablecimientoDestino));
                nuevaLinea.Add(new XAttribute("NumeroAutorizacionDocumentoSustento", item.NumeroAutorizacionDocumentoSustento));
                nuevaLinea.Add(new XAttribute("NumeroDocumentoSustento", item.NumeroDocumentoSustento));
                nuevaLinea.Add(new XAttribute("IdentificacionDestinatario", item.IdentificacionDestinatario));               
                nuevaLinea.Add(new XAttribute("CodigoDocumentoSustento", item.CodigoDocumentoSustento));
                nuevaLinea.Add(new XAttribute("FechaEmisionDocumentoSustento", item.FechaEmisionDocumentoSustento));
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));

                xmlDestinatario.Add(nuevaLinea);
            }
            xmldocument.Add(xmlDestinatario);

            // The header-level extras from listaAdicional become ADCI elements under ADC, as in
            // the other methods.
            foreach (tblGuiaRemisionAdicional item in listaAdicional)
            {
                XElement nuevaLinea = new XElement("ADCI");
                nuevaLinea.Add(new XAttribute("Nombre", item.Nombre));
                nuevaLinea.Add(new XAttribute("Valor", item.Valor));
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));
                xmlcabeceraAdicional.Add(nuevaLinea);
            }
            xmldocument.Add(xmlcabeceraAdicional);

            // The items in listaDetalleAdicional go into a separate DADC section as ADET elements.
            // No attribute links an ADET to a particular LINEA or ORDEN in this XML.
            foreach (tblGuiaRemisionDetalleAdicional item in listaDetalleAdicional)
            {
                XElement nuevaLinea = new XElement("ADET");
                nuevaLinea.Add(new XAttribute("Nombre", item.Nombre));
                nuevaLinea.Add(new XAttribute("Valor", item.Valor));
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));
                xmldetalladaAdicional.Add(nuevaLinea);
            }
            xmldocument.Add(xmldetalladaAdicional);
            

            // DET is built last. Each LINEA carries both IdProducto and IdProductoCliente, plus
            // CodigoInterno, CodigoAdicional and Descripcion, but no prices.
            foreach (tblGuiaRemisionDetalle item in listaDetalle)
            {
                XElement nuevaLinea = new XElement("LINEA");
                nuevaLinea.Add(new XAttribute("IdGuiaRemisionDetalleCliente", item.IdGuiaRemisionDetalleCliente));
                nuevaLinea.Add(new XAttribute("Cantidad", item.Cantidad));
                nuevaLinea.Add(new XAttribute("IdProducto", item.IdProducto));
                nuevaLinea.Add(new XAttribute("CodigoInterno", item.CodigoInterno));
                nuevaLinea.Add(new XAttribute("Descripcion", item.Descripcion));
                nuevaLinea.Add(new XAttribute("CodigoAdicional", item.CodigoAdicional));
                nuevaLinea.Add(new XAttribute("IdProductoCliente", item.IdProductoCliente));
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));

                xmlDetalle.Add(nuevaLinea);
            }
            xmldocument.Add(xmlDetalle);

            // Same session lookup and failure cases as the other methods.
            string usuario = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario;
            string ip = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP;
            drabevofe.spGuiaRemision_Crear(xmldocument.ToString(), usuario, ip);

            return true;

        }
        #endregion

        #region "LIQUIDACION COMPRAS"
        public bool LiquidacionCompras_Registrar(tblLiquidacionCompras objCabecera, List<tblLiquidacionComprasDetalle> listaDetalle, List<tblLiquidacionComprasAdicional> objAdicional)
        {
            // Uses the same three-section layout as Retencion_Registrar under an LC root. Its
            // lines carry product codes, a unit price and a description in place of the product
            // ids used by Factura_Registrar.
            drabevo_FEEntities drabevofe = new drabevo_FEEntities();

            // Shape of the result: <LC><CAB ... /><DET>LINEA*</DET><ADC>ADCI*</ADC></LC>.
            XElement xmldocument = new XElement("LC");
            XElement xmlCabecera = new XElement("CAB");
            XElement xmlDetalle = new XElement("DET");
            XElement xmlAdicional = new XElement("ADC");


            xmlCabecera.Add(new XAttribute("IdComprobante", objCabecera.IdComprobante));
            xmlCabecera.Add(new XAttribute("IdLiquidacionComprasCliente", objCabecera.IdLiquidacionComprasCliente));
            xmlCabecera.Add(new XAttribute("CodigoDocumento", objCabecera.CodigoDocumento));
            xmlCabecera.Add(new XAttribute("Establecimiento", objCabecera.Establecimiento));
            xmlCabecera.Add(new XAttribute("FechaEmision", objCabecera.FechaEmision));
            xmlCabecera.Add(new XAttribute("ContribuyenteEspecial", objCabecera.ContribuyenteEspecial));
            xmlCabecera.Add(new XAttribute("ObligadoContabilidad", objCabecera.ObligadoContabilidad));
            // TotalImpuestoReembolso and TotalBaseImponibleReembolso sit beside the regular
            // totals. All of them are copied from the entity, and none is computed here.
            xmlCabecera.Add(new XAttribute("TotalImpuestoReembolso", objCabecera.TotalImpuestoReembolso));            
            xmlCabecera.Add(new XAttribute("TotalSinImpuestos", objCabecera.TotalSinImpuestos));
            xmlCabecera.Add(new XAttribute("TotalBaseImponibleReembolso", objCabecera.TotalBaseImponibleReembolso));
            xmlCabecera.Add(new XAttribute("TotalDescuento", objCabecera.TotalDescuento));
            xmlCabecera.Add(new XAttribute("ImporteTotal", objCabecera.ImporteTotal));
            xmlCabecera.Add(new XAttribute("Moneda", objCabecera.Moneda));
            xmlCabecera.Add(new XAttribute("IdCompania", objCabecera.IdCompania));
            xmlCabecera.Add(new XAttribute("RucCompania", objCabecera.Ruc));
            xmlCabecera.Add(new XAttribute("Activo", objCabecera.Activo));

            xmldocument.Add(xmlCabecera);
            foreach (tblLiquidacionComprasDetalle item in listaDetalle)
            {
                // No line id attribute is written for these items, unlike the LINEA elements in
                // Factura_Registrar, NotaCredito_Registrar and GuiaRemision_Registrar.
                XElement nuevaLinea = new XElement("LINEA");
                nuevaLinea.Add(new XAttribute("Cantidad", item.Cantidad));
                nuevaLinea.Add(new XAttribute("Descuento", item.Descuento));
                nuevaLinea.Add(new XAttribute("PrecioTotalSinImpuesto", item.PrecioTotalSinImpuesto));                
                nuevaLinea.Add(new XAttribute("CodigoPrincipal", item.CodigoPrincipal));                
                nuevaLinea.Add(new XAttribute("CodigoAuxiliar", item.CodigoAuxiliar));
                // PrecioUnitario and PrecioTotalSinImpuesto are both passed as given. For example,
                // Cantidad 2, PrecioUnitario 5 and Descuento 1 are not turned into a total of 9
                // here, so the caller must send the total it wants.
                nuevaLinea.Add(new XAttribute("PrecioUnitario", item.PrecioUnitario));
                nuevaLinea.Add(new XAttribute("Descripcion", item.Descripcion));
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));

                xmlDetalle.Add(nuevaLinea);
            }
            xmldocument.Add(xmlDetalle);

            // An empty list still adds <ADC />, and a null list throws NullReferenceException when
            // the loop starts.
            foreach (tblLiquidacionComprasAdicional item in objAdicional)
            {
                XElement nuevaLinea = new XElement("ADCI");
                nuevaLinea.Add(new XAttribute("Nombre", item.Nombre));
                nuevaLinea.Add(new XAttribute("Valor", item.Valor));
                nuevaLinea.Add(new XAttribute("Activo", item.Activo));
                xmlAdicional.Add(nuevaLinea);
            }
            xmldocument.Add(xmlAdicional);

            string usuario = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario;
            string ip = ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP;
            // Only this call reaches the database. Everything above it can fail without any data
            // being sent.
            drabevofe.spLiquidacionCompras_Crear(xmldocument.ToString(), usuario, ip);

            return true;

        }
        #endregion
    }
}
