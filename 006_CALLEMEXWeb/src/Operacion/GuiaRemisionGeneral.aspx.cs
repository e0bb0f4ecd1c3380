/*
 * Backs a web form that builds and registers a guide record made of a header, line items,
 * recipients and two kinds of name/value extras. On the first request it sets both date boxes to
 * today and fills the voucher-type drop-down. Browser script calls the static web methods to look
 * up companies, carriers, products and establishments, and each method returns its results as JSON
 * text from JavaScriptSerializer. Registrar turns the header fields and four JSON array strings
 * into entities, then passes all of them in one call to Operaciones.GuiaRemision_Registrar. The
 * web methods share no state, and each one creates its own drabevo_FEEntities context.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace CALLEMEX.Web.Operacion
{
    public partial class GuiaRemisionGeneral : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The defaults and combo items are set only on the first request, so a postback keeps
            // the user's dates and does not append the voucher types a second time.
            if (!IsPostBack)
            {
                // Both range bounds start at today, written with a four-digit year and two-digit
                // month and day joined by hyphens.
                txtFechaDesde.Text = DateTime.Today.ToString("yyyy-MM-dd");
                txtFechaHasta.Text = DateTime.Today.ToString("yyyy-MM-dd");
                CargarComboTipoComprobante();
            }
        }
        
        protected void lkNuevo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns up to five active companies whose chosen field contains cadena, ignoring case.
        /// The whole table is loaded with ToList before filtering, so the match runs in memory.
        /// Take(5) runs before OrderBy, so the result is the first five matches in load order,
        /// sorted afterwards, not the alphabetically first five. If campo is none of the three
        /// expected values, the empty list serializes as "[]". A null campo throws on Equals, and a
        /// null cadena makes IndexOf throw.
        /// </summary>
        [WebMethod]
        public static string BuscarCompania(string cadena, string campo)
        {
            drabevo_FEEntities entidades = new drabevo_FEEntities();
            List<tblCompania> Compania = new List<tblCompania>();
            if (campo.Equals("razonsocial"))
            {
                Compania = entidades.tblCompania.ToList().Where(compania => compania.RazonSocial != null && compania.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.RazonSocial).ToList();
            }
            else if (campo.Equals("ruc"))
            {
                Compania = entidades.tblCompania.ToList().Where(compania => compania.Ruc != null && compania.Ruc.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }else if (campo.Equals("nombre"))
            {
                Compania = entidades.tblCompania.ToList().Where(compania => compania.Nombre != null && compania.Nombre.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }


            return new JavaScriptSerializer().Serialize(Compania);
        }

        private bool CargarComboTipoComprobante()
        {
            LoggedUser LoggedUser = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion configuracion = new CALLEMEX.DLL.Configuracion();
            List<spTipoComprobante_Consultar_Result> ListComprobantes = new List<spTipoComprobante_Consultar_Result>();

            ListComprobantes = configuracion.TipoComprobante_Consultar(0);
            
            // The placeholder with value "0" is added when there are zero types or more than one.
            // With a single type, that type is the only item and is therefore selected. For
            // example, one type gives one item, and three types give four items.
            if (ListComprobantes.Count == 0 || ListComprobantes.Count > 1)
            {
                cboComprobante.Items.Add(new ListItem("-Seleccionar-", "0"));
            }
            for (int i = 0; i < ListComprobantes.Count; i++)
            {
                cboComprobante.Items.Add(new ListItem(ListComprobantes[i].Nombre, ListComprobantes[i].Codigo));
            }
            return true;
        }

        /// <summary>
        /// Follows the same pattern as BuscarCompania for active carriers, searching either the
        /// company name or the identification field. Any other campo returns "[]". The five-item
        /// cap is also applied before sorting.
        /// </summary>
        [WebMethod]
        public static string BuscarTransportista(string cadena, string campo)
        {
            drabevo_FEEntities entidades = new drabevo_FEEntities();
            List<tblTransporte> Transportes = new List<tblTransporte>();
            if (campo.Equals("razonsocial"))
            {
                Transportes = entidades.tblTransporte.ToList().Where(transportes => transportes.RazonSocialTrans != null && transportes.RazonSocialTrans.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && transportes.Activo).Take(5).OrderBy(transportes => transportes.RazonSocialTrans).ToList();
            }
            else if (campo.Equals("documento"))
            {
                Transportes = entidades.tblTransporte.ToList().Where(transportes => transportes.IdentificacionTrans != null && transportes.IdentificacionTrans.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && transportes.Activo).Take(5).OrderBy(transportes => transportes.IdentificacionTrans).ToList();
            }
            
            return new JavaScriptSerializer().Serialize(Transportes);
        }

        /// <summary>
        /// Searches the rows that spProducto_Consultar returns for company cia, passing 0 as the
        /// first argument. There is no Activo check here. cia must be numeric, or int.Parse throws
        /// FormatException before any query runs. As in the other searches, filtering happens in
        /// memory and Take(5) comes before OrderBy.
        /// </summary>
        [WebMethod]
        public static string BuscarProducto(string cadena, string campo,string cia)
        {
            drabevo_FEEntities entidades = new drabevo_FEEntities();

            List<spProducto_Consultar_Result> Productos = new List<spProducto_Consultar_Result>();
            if (campo.Equals("descripcion"))
            {
                Productos = entidades.spProducto_Consultar(0, int.Parse(cia)).ToList().Where(producto => producto.Descripcion != null && producto.Descripcion.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0).Take(5).OrderBy(producto => producto.Descripcion).ToList();
            }
            else if (campo.Equals("codigo"))
            {
                Productos = entidades.spProducto_Consultar(0, int.Parse(cia)).ToList().Where(producto => producto.CodigoProducto != null && producto.CodigoProducto.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0).Take(5).OrderBy(producto => producto.CodigoProducto).ToList();
            }

            return new JavaScriptSerializer().Serialize(Productos);
        }

        /// <summary>
        /// Returns every row from spEstablecimiento_Consultar for the company, unfiltered and
        /// unsorted.
        /// </summary>
        [WebMethod]
        public static string BuscarEstablecimientos(int IdCompania)
        {
            drabevo_FEEntities entidades = new drabevo_FEEntities();
            List<spEstablecimiento_Consultar_Result> Establecimientos = new List<spEstablecimiento_Consultar_Result>();
            Establecimientos = entidades.spEstablecimiento_Consultar(0, IdCompania).ToList();
            return new JavaScriptSerializer().Serialize(Establecimientos);
        }

        /// <summary>
        /// Builds the entities without saving anything until the single registration call at the
        /// end. If any parse or property lookup fails first, the exception propagates, nothing is
        /// registered, and no message string is returned.
        /// </summary>
        [WebMethod]
        public static string Registrar(string IdCompania, string RucCompania, string Establecimiento, int IdTransporte, string RazonSocialTrans, string IdentificacionTrans, string Placa, string PuntoPartitda, string FechaInicioTransporte, string FechaFinTransporte, string Detalle, string Destinatario, string InfoAdicional, string DetalleAdicional)
        {
            tblGuiaRemision Guia = new tblGuiaRemision();
            List<tblGuiaRemisionDetalle> GuiasDetalle = new List<tblGuiaRemisionDetalle>();
            List<tblGuiaRemisionDestinatario> GuiaDestinatarios = new List<tblGuiaRemisionDestinatario>();
            List<tblGuiaRemisionAdicional> GuiasAdicionales = new List<tblGuiaRemisionAdicional>();
            List<tblGuiaRemisionDetalleAdicional> GuiaDetallesAdicinales = new List<tblGuiaRemisionDetalleAdicional>();
            Operaciones operaciones = new Operaciones();
            bool procesoExitoso = false;
            int IdGuiaRemision = 0;

            Guia.Ruc = RucCompania;
            // The header always gets document code "06" and ObligadoContabilidad "SI", and
            // ContribuyenteEspecial is always set to an empty string.
            Guia.CodigoDocumento = "06";
            // When the client sends the literal text "undefined", the establishment falls back to
            // "001". Any other value, including an empty string, is stored as sent.
            if(Establecimiento == "undefined")
            {
                Guia.Establecimiento = "001";
            }
            else
            {
                Guia.Establecimiento = Establecimiento;
            }
            // Convert.ToDateTime reads the text with the server's current culture. Text it cannot
            // read throws FormatException, while a null string yields DateTime.MinValue.
            Guia.FechaInicioTransporte = Convert.ToDateTime(FechaInicioTransporte);
            Guia.ContribuyenteEspecial = "";
            Guia.FechaFinTransporte = Convert.ToDateTime(FechaFinTransporte);
            Guia.DireccionPartida = PuntoPartitda;
            Guia.Placa = Placa;
            Guia.ObligadoContabilidad = "SI";
            Guia.RucTransportista = IdentificacionTrans;
            Guia.RazonSocialTransportista = RazonSocialTrans;
            // IdCompania arrives as a string and must hold an integer, or int.Parse throws.
            Guia.IdCompania = int.Parse(IdCompania);
            Guia.Activo = true;

            //Agregado de Receptores
            JArray Destinos = JArray.Parse(Destinatario);
            // Children<JObject>() yields only the object elements of the array, so other kinds of
            // element are skipped. Each property is found by its exact, case-sensitive name. If a
            // property is missing, FirstOrDefault returns null and reading Value throws
            // NullReferenceException, which aborts the whole registration.
            foreach (JObject Destino in Destinos.Children<JObject>())
            {
                tblGuiaRemisionDestinatario GuiaDestinatario = new tblGuiaRemisionDestinatario();
                // The client-side identifier is always stored as an empty string and is never read
                // from the JSON.
                GuiaDestinatario.IdGuiaRemisionDestinatarioCliente = "";                               
                GuiaDestinatario.RazonSocialDestinatario = Destino.Properties().Where(propiedad => propiedad.Name.Equals("RazonSocialDest")).FirstOrDefault().Value.ToString();
                GuiaDestinatario.MotivoTraslado = Destino.Properties().Where(propiedad => propiedad.Name.Equals("Motivo")).FirstOrDefault().Value.ToString();
                GuiaDestinatario.DireccionDestinatario = Destino.Properties().Where(propiedad => propiedad.Name.Equals("Destino")).FirstOrDefault().Value.ToString();
                GuiaDestinatario.Ruta = Destino.Properties().Where(propiedad => propiedad.Name.Equals("Ruta")).FirstOrDefault().Value.ToString();
                GuiaDestinatario.DocumentoAduaneroUnico = Destino.Properties().Where(propiedad => propiedad.Name.Equals("DocumentoAduanero")).FirstOrDefault().Value.ToString();
                GuiaDestinatario.CodigoEstablecimientoDestino = Destino.Properties().Where(propiedad => propiedad.Name.Equals("CodigoEstablecimientoDestino")).FirstOrDefault().Value.ToString();
                GuiaDestinatario.NumeroAutorizacionDocumentoSustento = Destino.Properties().Where(propiedad => propiedad.Name.Equals("NumeroAutorizacion")).FirstOrDefault().Value.ToString();
                GuiaDestinatario.NumeroDocumentoSustento = Destino.Properties().Where(propiedad => propiedad.Name.Equals("NumeroDocumentoSustento")).FirstOrDefault().Value.ToString();
                GuiaDestinatario.IdentificacionDestinatario = Destino.Properties().Where(propiedad => propiedad.Name.Equals("IdentificacionDestinatario")).FirstOrDefault().Value.ToString();
                GuiaDestinatario.CodigoDocumentoSustento = Destino.Properties().Where(propiedad => propiedad.Name.Equals("CodigoDocumentoSustento")).FirstOrDefault().Value.ToString();
                // The client must send the key spelled exactly FechaEmsionDocumentoSustento. The
                // value goes through DateTime.Parse with the current culture.
                GuiaDestinatario.FechaEmisionDocumentoSustento = DateTime.Parse(Destino.Properties().Where(propiedad => propiedad.Name.Equals("FechaEmsionDocumentoSustento")).FirstOrDefault().Value.ToString());                
                GuiaDestinatario.Activo = true;
                GuiaDestinatarios.Add(GuiaDestinatario);
            }

            // Each element must carry both a Nombre and a Valor property, and every row is marked
            // active.
            JArray InformacionAdicional = JArray.Parse(InfoAdicional);
            foreach (JObject Info in InformacionAdicional.Children<JObject>())
            {
                tblGuiaRemisionAdicional GuiaAdicional = new tblGuiaRemisionAdicional();
                GuiaAdicional.Nombre = Info.Properties().Where(propiedad => propiedad.Name.Equals("Nombre")).FirstOrDefault().Value.ToString();
                GuiaAdicional.Valor = Info.Properties().Where(propiedad => propiedad.Name.Equals("Valor")).FirstOrDefault().Value.ToString();
                GuiaAdicional.Activo = true;
                GuiasAdicionales.Add(GuiaAdicional);
            }

            // Same Nombre/Valor mapping as the additional-info array, but these rows go into the
            // detail-additional list.
            JArray DetallesAdicionales = JArray.Parse(DetalleAdicional);
            foreach (JObject DetalleAd in DetallesAdicionales.Children<JObject>())
            {
                tblGuiaRemisionDetalleAdicional GuiaDetallesAdicinal = new tblGuiaRemisionDetalleAdicional();
                GuiaDetallesAdicinal.Nombre = DetalleAd.Properties().Where(propiedad => propiedad.Name.Equals("Nombre")).FirstOrDefault().Value.ToString();
                GuiaDetallesAdicinal.Valor = DetalleAd.Properties().Where(propiedad => propiedad.Name.Equals("Valor")).FirstOrDefault().Value.ToString();
                GuiaDetallesAdicinal.Activo = true;
                GuiaDetallesAdicinales.Add(GuiaDetallesAdicinal);
            }


            // The JSON names map to different entity fields: CodigoPrincipal becomes
            // CodigoInterno, and CodigoAuxiliar becomes CodigoAdicional.
            JArray Productos = JArray.Parse(Detalle);
            foreach (JObject Producto in Productos.Children<JObject>())
            {
                tblGuiaRemisionDetalle GuiasDet = new tblGuiaRemisionDetalle();
                GuiasDet.IdGuiaRemisionDetalleCliente = "";
                GuiasDet.IdProducto = int.Parse(Producto.Properties().Where(propiedad => propiedad.Name.Equals("IdProducto")).FirstOrDefault().Value.ToString());                
                GuiasDet.CodigoInterno = Producto.Properties().Where(propiedad => propiedad.Name.Equals("CodigoPrincipal")).FirstOrDefault().Value.ToString();
                // Cantidad is parsed with the server's current culture, so the decimal separator
                // must match it. Under a culture whose decimal separator is a comma, "2,5" means
                // two and a half.
                GuiasDet.Cantidad = decimal.Parse( Producto.Properties().Where(propiedad => propiedad.Name.Equals("Cantidad")).FirstOrDefault().Value.ToString() );
                GuiasDet.IdProductoCliente = "";
                GuiasDet.Descripcion = Producto.Properties().Where(propiedad => propiedad.Name.Equals("Descripcion")).FirstOrDefault().Value.ToString();
                GuiasDet.CodigoAdicional = Producto.Properties().Where(propiedad => propiedad.Name.Equals("CodigoAuxiliar")).FirstOrDefault().Value.ToString();
                GuiasDet.Activo = true;
                GuiasDetalle.Add(GuiasDet);
            }

            //crear Guia y detalles de Guia
            procesoExitoso = operaciones.GuiaRemision_Registrar(Guia, GuiasDetalle, GuiaDestinatarios, GuiasAdicionales, GuiaDetallesAdicinales);

            // Only the boolean from GuiaRemision_Registrar picks between the two messages. The
            // client has to compare the returned text to tell success from failure.
            if (!procesoExitoso)
            {
                return "Error al ingresar la Guia de Remision";
            }
            return "Guia de Remision Ingresada Exitosamente";
        }

    }
}
