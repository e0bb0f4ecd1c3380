/*
 * Backs a page where a remission guide is entered by hand. Static web methods answer the page's
 * lookups and accept the finished form. Each lookup opens its own drabevo_FEEntities context,
 * loads rows, filters them in memory by a case-insensitive substring, and returns at most five as
 * a JSON string. Registrar maps the header strings and four JSON arrays into a tblGuiaRemision and
 * four child lists, then passes all five to Operaciones.GuiaRemision_Registrar in a single call.
 * No state is shared between calls; Page_Load only seeds the date range on first load.
 */
using Newtonsoft.Json.Linq;
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALLEMEX.Web.Operacion
{
    public partial class GuiaRemisionManual : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so dates the user has edited survive postbacks;
            // without the check every postback would reset both boxes to today.
            if (!IsPostBack)
            {
                // Both boxes start at today in yyyy-MM-dd form, giving a one-day range.
                txtFechaDesde.Text = DateTime.Today.ToString("yyyy-MM-dd");
                txtFechaHasta.Text = DateTime.Today.ToString("yyyy-MM-dd");
            }
        }
        protected void lkNuevo_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// campo picks the column to search; any other value leaves the list empty and returns
        /// "[]", and a null campo throws on Equals. ToList loads the whole tblCompania table, so
        /// Where runs in memory with an ordinal case-insensitive IndexOf: "abc" matches "XABCY".
        /// </summary>
        [WebMethod]
        public static string BuscarCompania(string cadena, string campo)
        {
            drabevo_FEEntities Contexto = new drabevo_FEEntities();
            List<tblCompania> BusqCompania = new List<tblCompania>();
            if (campo.Equals("razonsocial"))
            {
                // Take(5) comes before OrderBy, so the five rows kept are the first five matches
                // in load order, and only those five are sorted. Inactive rows and rows with a
                // null RazonSocial are skipped.
                BusqCompania = Contexto.tblCompania.ToList().Where(compania => compania.RazonSocial != null && compania.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.RazonSocial).ToList();
            }
            else if (campo.Equals("ruc"))
            {
                BusqCompania = Contexto.tblCompania.ToList().Where(compania => compania.Ruc != null && compania.Ruc.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            else if (campo.Equals("nombre"))
            {
                // Matches on Nombre but sorts the five results by Ruc.
                BusqCompania = Contexto.tblCompania.ToList().Where(compania => compania.Nombre != null && compania.Nombre.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            // Turns the entity list into a JSON array string that the page parses on its side.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(BusqCompania);
        }
        /// <summary>
        /// Same load-filter-take-sort pattern over tblTransporte, with campo "razonsocial" or
        /// "documento"; inactive rows are excluded.
        /// </summary>
        [WebMethod]
        public static string BuscarTransportista(string cadena, string campo)
        {
            drabevo_FEEntities Contexto = new drabevo_FEEntities();
            List<tblTransporte> BusqTransportista = new List<tblTransporte>();
            if (campo.Equals("razonsocial"))
            {
                BusqTransportista = Contexto.tblTransporte.ToList().Where(transportes => transportes.RazonSocialTrans != null && transportes.RazonSocialTrans.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && transportes.Activo).Take(5).OrderBy(transportes => transportes.RazonSocialTrans).ToList();
            }
            else if (campo.Equals("documento"))
            {
                BusqTransportista = Contexto.tblTransporte.ToList().Where(transportes => transportes.IdentificacionTrans != null && transportes.IdentificacionTrans.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && transportes.Activo).Take(5).OrderBy(transportes => transportes.IdentificacionTrans).ToList();
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(BusqTransportista);
        }
        /// <summary>
        /// cia goes through int.Parse, so a non-numeric value throws FormatException before any
        /// filtering.
        /// </summary>
        [WebMethod]
        public static string BuscarProducto(string cadena, string campo, string cia)
        {
            drabevo_FEEntities Contexto = new drabevo_FEEntities();
            List<spProducto_Consultar_Result> Busqproducto = new List<spProducto_Consultar_Result>();
            if (campo.Equals("descripcion"))
            {
                // The stored procedure is called with 0 and the company id. Unlike the company and
                // carrier searches, there is no Activo filter here.
                Busqproducto = Contexto.spProducto_Consultar(0, int.Parse(cia)).ToList().Where(producto => producto.Descripcion != null && producto.Descripcion.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0).Take(5).OrderBy(producto => producto.Descripcion).ToList();
            }
            else if (campo.Equals("codigo"))
            {
                Busqproducto = Contexto.spProducto_Consultar(0, int.Parse(cia)).ToList().Where(producto => producto.CodigoProducto != null && producto.CodigoProducto.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0).Take(5).OrderBy(producto => producto.CodigoProducto).ToList();
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(Busqproducto);
        }
        /// <summary>
        /// Returns every row the stored procedure yields for the company, with no text filter and
        /// no five-row limit.
        /// </summary>
        [WebMethod]
        public static string BuscarEstablecimientos(int IdCompania)
        {
            drabevo_FEEntities Contexto = new drabevo_FEEntities();
            List<spEstablecimiento_Consultar_Result> BusqEstablecimientos = new List<spEstablecimiento_Consultar_Result>();
            BusqEstablecimientos = Contexto.spEstablecimiento_Consultar(0, IdCompania).ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(BusqEstablecimientos);
        }

        /// <summary>
        /// Detalle, Destinatario, InfoAdicional and DetalleAdicional must be JSON arrays of
        /// objects, and fields are read by exact, case-sensitive key name. All parsing finishes
        /// before GuiaRemision_Registrar is called, so a bad date, number or JSON input throws and
        /// nothing is passed on to be saved.
        /// </summary>
        [WebMethod]
        public static string Registrar(string IdCompania, string RucCompania, string Establecimiento, int IdTransporte, string RazonSocialTrans, string IdentificacionTrans, string Placa, string PuntoPartitda, string FechaInicioTransporte, string FechaFinTransporte, string Detalle, string Destinatario, string InfoAdicional, string DetalleAdicional)
        {
            tblGuiaRemision Cabecera = new tblGuiaRemision();
            List<tblGuiaRemisionDetalle> DetalleGuiaRemision = new List<tblGuiaRemisionDetalle>();
            List<tblGuiaRemisionDestinatario> DestinatarioEntidad = new List<tblGuiaRemisionDestinatario>();
            List<tblGuiaRemisionAdicional> InfoAdicionalEntidad = new List<tblGuiaRemisionAdicional>();
            List<tblGuiaRemisionDetalleAdicional> DetalleAdicionalEntidad = new List<tblGuiaRemisionDetalleAdicional>();
            Operaciones Contexto = new Operaciones();
            bool exito = false;
            int countDocObligatorios = 0;
            //Cabecera
            Cabecera.Ruc = RucCompania;
            Cabecera.CodigoDocumento = "06";
            // When the argument is the literal text "undefined", the header gets "001" instead.
            if (Establecimiento == "undefined")
            {
                Cabecera.Establecimiento = "001";
            }
            else
            {
                Cabecera.Establecimiento = Establecimiento;
            }
            // Convert.ToDateTime parses with the server's current culture, so the same text can
            // yield a different date, or a FormatException, depending on that culture.
            Cabecera.FechaInicioTransporte = Convert.ToDateTime(FechaInicioTransporte);
            Cabecera.ContribuyenteEspecial = "";
            Cabecera.FechaFinTransporte = Convert.ToDateTime(FechaFinTransporte);
            Cabecera.DireccionPartida = PuntoPartitda;
            Cabecera.Placa = Placa;
            Cabecera.ObligadoContabilidad = "SI";
            Cabecera.RucTransportista = IdentificacionTrans;
            Cabecera.RazonSocialTransportista = RazonSocialTrans;
            // IdCompania arrives as a string; non-numeric text throws here.
            Cabecera.IdCompania = int.Parse(IdCompania);
            Cabecera.Activo = true;
            //Destinatario
            JArray jsonDestinatario = JArray.Parse(Destinatario);
            // Children<JObject>() skips elements that are not objects, so [{...}, 5] yields one
            // recipient. Every object must carry RazonSocialDest, Motivo, Destino, Ruta,
            // NumeroAutorizacion, Comprobante and IdentificacionDestinatario. If a key is missing,
            // FirstOrDefault returns null and the .Value access throws NullReferenceException.
            foreach (JObject child in jsonDestinatario.Children<JObject>())
            {
                tblGuiaRemisionDestinatario GuiaRemisionDestinatario = new tblGuiaRemisionDestinatario();
                GuiaRemisionDestinatario.IdGuiaRemisionDestinatarioCliente = "";
                // Value.ToString() on a string token gives its raw text without quotes; a nested
                // object or array would give its JSON text instead.
                GuiaRemisionDestinatario.RazonSocialDestinatario = child.Properties().Where(propiedad => propiedad.Name.Equals("RazonSocialDest")).FirstOrDefault().Value.ToString();
                GuiaRemisionDestinatario.MotivoTraslado = child.Properties().Where(propiedad => propiedad.Name.Equals("Motivo")).FirstOrDefault().Value.ToString();
                GuiaRemisionDestinatario.DireccionDestinatario = child.Properties().Where(propiedad => propiedad.Name.Equals("Destino")).FirstOrDefault().Value.ToString();
                GuiaRemisionDestinatario.Ruta = child.Properties().Where(propiedad => propiedad.Name.Equals("Ruta")).FirstOrDefault().Value.ToString();
                GuiaRemisionDestinatario.DocumentoAduaneroUnico = "";
                GuiaRemisionDestinatario.CodigoEstablecimientoDestino = "";
                GuiaRemisionDestinatario.NumeroAutorizacionDocumentoSustento = child.Properties().Where(propiedad => propiedad.Name.Equals("NumeroAutorizacion")).FirstOrDefault().Value.ToString();
                GuiaRemisionDestinatario.NumeroDocumentoSustento = child.Properties().Where(propiedad => propiedad.Name.Equals("Comprobante")).FirstOrDefault().Value.ToString();
                GuiaRemisionDestinatario.CodigoDocumentoSustento = "01";
                GuiaRemisionDestinatario.IdentificacionDestinatario = child.Properties().Where(propiedad => propiedad.Name.Equals("IdentificacionDestinatario")).FirstOrDefault().Value.ToString();
                GuiaRemisionDestinatario.Activo = true;
                DestinatarioEntidad.Add(GuiaRemisionDestinatario);
            }
            //InfoAdicional
            JArray jsonInfoAdicional = JArray.Parse(InfoAdicional);
            // Each object needs Nombre and Valor keys; "[]" yields an empty list, which is still
            // passed on.
            foreach (JObject child in jsonInfoAdicional.Children<JObject>())
            {
                tblGuiaRemisionAdicional GuiaRemisionInfoAdicional = new tblGuiaRemisionAdicional();
                GuiaRemisionInfoAdicional.Nombre = child.Properties().Where(propiedad => propiedad.Name.Equals("Nombre")).FirstOrDefault().Value.ToString();
                GuiaRemisionInfoAdicional.Valor = child.Properties().Where(propiedad => propiedad.Name.Equals("Valor")).FirstOrDefault().Value.ToString();
                GuiaRemisionInfoAdicional.Activo = true;
                InfoAdicionalEntidad.Add(GuiaRemisionInfoAdicional);
            }
            //DetalleAdicional
            JArray jsonDetalleAdicional = JArray.Parse(DetalleAdicional);
            // Same Nombre/Valor shape as InfoAdicional. The items are collected as one flat list,
            // with no link to a particular detail row at this point.
            foreach (JObject child in jsonDetalleAdicional.Children<JObject>())
            {
                tblGuiaRemisionDetalleAdicional GuiaRemisionDetalleAdicional = new tblGuiaRemisionDetalleAdicional();
                GuiaRemisionDetalleAdicional.Nombre = child.Properties().Where(propiedad => propiedad.Name.Equals("Nombre")).FirstOrDefault().Value.ToString();
                GuiaRemisionDetalleAdicional.Valor = child.Properties().Where(propiedad => propiedad.Name.Equals("Valor")).FirstOrDefault().Value.ToString();
                GuiaRemisionDetalleAdicional.Activo = true;
                DetalleAdicionalEntidad.Add(GuiaRemisionDetalleAdicional);
            }
            //Detalle
            JArray jsonDetalle = JArray.Parse(Detalle);
            foreach (JObject child in jsonDetalle.Children<JObject>())
            {
                tblGuiaRemisionDetalle GuiaDetalle = new tblGuiaRemisionDetalle();
                GuiaDetalle.IdGuiaRemisionDetalleCliente = "";
                // IdProducto must be integer text, or int.Parse throws FormatException.
                GuiaDetalle.IdProducto = int.Parse(child.Properties().Where(propiedad => propiedad.Name.Equals("IdProducto")).FirstOrDefault().Value.ToString());
                // Client key names differ from the entity properties: CodigoPrincipal goes into
                // CodigoInterno, and CodigoAuxiliar goes into CodigoAdicional.
                GuiaDetalle.CodigoInterno = child.Properties().Where(propiedad => propiedad.Name.Equals("CodigoPrincipal")).FirstOrDefault().Value.ToString();
                // Decimal.Parse follows the server culture. Where "." is the group separator and
                // "," the decimal separator, "2.5" parses as 25 rather than 2.5.
                GuiaDetalle.Cantidad = Decimal.Parse(child.Properties().Where(propiedad => propiedad.Name.Equals("Cantidad")).FirstOrDefault().Value.ToString());
                GuiaDetalle.IdProductoCliente = "";
                GuiaDetalle.Descripcion = child.Properties().Where(propiedad => propiedad.Name.Equals("Descripcion")).FirstOrDefault().Value.ToString();
                GuiaDetalle.CodigoAdicional = child.Properties().Where(propiedad => propiedad.Name.Equals("CodigoAuxiliar")).FirstOrDefault().Value.ToString();
                GuiaDetalle.Activo = true;
                DetalleGuiaRemision.Add(GuiaDetalle);
            }

            // The header and all four lists go to GuiaRemision_Registrar in one call, and its bool
            // result alone chooses the returned message.
            exito = Contexto.GuiaRemision_Registrar(Cabecera, DetalleGuiaRemision, DestinatarioEntidad, InfoAdicionalEntidad, DetalleAdicionalEntidad);
            if (!exito)
            {
                // Failure is reported as a text string, not an exception, so the caller tells
                // success from failure only by the message text.
                return "Error al ingresar la Guia de Remision";
            }
            return "Guia de Remision Ingresada Exitosamente";
        }
    }
}
