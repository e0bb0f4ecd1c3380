/*
 * Backs a page for entering a debit note by hand. The first GET fills a default date and a
 * voucher-type dropdown. Client script then calls the static web methods to look up companies,
 * clients and establishments, and each one returns a JSON string. CrearNotaDebito takes every form
 * value as text and parses it into a header entity, one tax entity, and lists of reasons and
 * additional fields. It passes them together to Operaciones.NotaDebito_Registrar and turns the
 * boolean result into a message. The static methods share no state, and each one opens its own
 * entity context.
 */
using Newtonsoft.Json.Linq;
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;


namespace CALLEMEX.Web.Operacion
{
    public partial class NotaDebitoManual : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so a postback keeps the date and dropdown choice the
            // user made. Filling the combo again on a postback would append its items a second
            // time, because the items already persist through view state.
            if (!IsPostBack)
            {
                // Prefills today's date as year-month-day text. The hyphens in the custom format
                // are literal, so the text does not depend on the server culture's date separator.
                txtFechaDesde.Text = DateTime.Today.ToString("yyyy-MM-dd");
                CargarComboTipoComprobante();
            }

        }

        protected void lkNuevo_Click(object sender, EventArgs e)
        {
            

        }

        [WebMethod]
        public static string BuscarCompania(string cadena, string campo)
        {
            // Loads the whole tblCompania table with ToList before filtering, so matching runs in
            // memory as a case-insensitive substring test. For example, cadena "sa" matches
            // "Comercial SA".
            drabevo_FEEntities obj = new drabevo_FEEntities();
            List<tblCompania> lista = new List<tblCompania>();
            // A campo value not handled below leaves lista empty, so the client receives "[]". A
            // null campo throws before any branch runs.
            if (campo.Equals("razonsocial"))
            {
                // Take(5) runs before OrderBy, so the kept rows are the first five matches in
                // loaded order, sorted only among themselves. An empty cadena matches every active
                // row, because IndexOf of an empty string returns 0.
                lista = obj.tblCompania.ToList().Where(compania => compania.RazonSocial != null && compania.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo == true).Take(5).OrderBy(compania => compania.RazonSocial).ToList();
            }
            else if (campo.Equals("ruc"))
            {
                lista = obj.tblCompania.ToList().Where(compania => compania.Ruc != null && compania.Ruc.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo == true).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            else if (campo.Equals("nombre"))
            {
                // Matches on Nombre but sorts the five results by Ruc.
                lista = obj.tblCompania.ToList().Where(compania => compania.Nombre != null && compania.Nombre.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo == true).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            // Serialises the entity list into a JSON array string for the calling script.
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(lista);

        }

        [WebMethod]
        public static string BuscarCliente(string cadena, string campo)
        {
            // Uses the same in-memory, case-insensitive, first-five-then-sort search as
            // BuscarCompania, over active clients by razonsocial or documento. Any other campo
            // yields "[]".
            drabevo_FEEntities obj = new drabevo_FEEntities();
            List<tblCliente> lista = new List<tblCliente>();
            if (campo.Equals("razonsocial"))
            {
                lista = obj.tblCliente.ToList().Where(cliente => cliente.RazonSocial != null && cliente.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && cliente.Activo == true).Take(5).OrderBy(cliente => cliente.RazonSocial).ToList();
            }
            else if (campo.Equals("documento"))
            {
                lista = obj.tblCliente.ToList().Where(cliente => cliente.Documento != null && cliente.Documento.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && cliente.Activo == true).Take(5).OrderBy(cliente => cliente.Documento).ToList();
            }
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(lista);

        }

        [WebMethod]
        public static string BuscarEstablecimientos(int IdCompania)
        {
            drabevo_FEEntities obj = new drabevo_FEEntities();
            List<spEstablecimiento_Consultar_Result> lista = new List<spEstablecimiento_Consultar_Result>();
            // Passes 0 and the company id to the stored procedure and returns all of its rows as
            // JSON without further filtering.
            lista = obj.spEstablecimiento_Consultar(0, IdCompania).ToList();
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(lista);
        }

        private bool CargarComboTipoComprobante()
        {
            LoggedUser us = (LoggedUser)Session["LoggedUser"];

            DLL.Configuracion Obj = new DLL.Configuracion();
            List<spTipoComprobante_Consultar_Result> tipocomprobantes = new List<spTipoComprobante_Consultar_Result>();

            tipocomprobantes = Obj.TipoComprobante_Consultar(0);
            // Adds a placeholder with value "0" unless exactly one type comes back. With one type,
            // that type is the only item and is selected by default. Three types, for example,
            // give four items with the placeholder first.
            if (tipocomprobantes.Count == 0 || tipocomprobantes.Count > 1)
            {
                cboComprobanteModi.Items.Add(new System.Web.UI.WebControls.ListItem("-Seleccionar-", "0"));
            }
            for (int i = 0; i < tipocomprobantes.Count; i++)
            {
                // Each item shows Nombre and posts Codigo as its value.
                cboComprobanteModi.Items.Add(new System.Web.UI.WebControls.ListItem(tipocomprobantes[i].Nombre, tipocomprobantes[i].Codigo));
            }

            return true;
        }

        /// <summary>
        /// Every argument arrives as text from the client and is parsed here. A malformed number or
        /// date, or a Detalle or Adicional value that is not a JSON array, throws, and nothing is
        /// registered.
        /// </summary>
        [WebMethod]
        public static string CrearNotaDebito(string IdCompania, string Ruc, string Establecimiento, string IdCliente, string FechaEmision, string CodigoDocumentoModificado, string ComprobanteModificado, string FechaEmisionModificado, string TotalSinImpuestos, string ImporteTotal, string Codigo, string CodigoPorcentaje, string Tarifa, string BaseImponible, string Valor, string Detalle, string Adicional)
        {

            tblNotaDebito objNotacredito = new tblNotaDebito();
            tblNotaDebitoImpuesto objImpuesto = new tblNotaDebitoImpuesto();
            List<tblNotaDebitoMotivo> listaMotivos = new List<tblNotaDebitoMotivo>();
            List<tblNotaDebitoAdicional> listaAdicional = new List<tblNotaDebitoAdicional>();

            Operaciones objN = new Operaciones();
            bool Result = false;

            objNotacredito.IdComprobante = 0;
            objNotacredito.IdNotaDebitoCliente = IdCliente;
            // The document code is fixed for every record this method creates, whatever the client
            // sends.
            objNotacredito.CodigoDocumento = "05";
            objNotacredito.Establecimiento = Establecimiento;
            // Convert.ToDateTime and decimal.Parse follow the server's current culture, so the
            // client's date format and decimal separator must match it.
            objNotacredito.FechaEmision = Convert.ToDateTime(FechaEmision);
            objNotacredito.ContribuyenteEspecial = "";
            objNotacredito.TotalSinImpuestos = decimal.Parse(TotalSinImpuestos);

            objNotacredito.CodigoDocumentoModificado = CodigoDocumentoModificado;
            objNotacredito.NumeroDocumentoModificado = ComprobanteModificado;
            objNotacredito.ObligadoContabilidad = "SI";
            objNotacredito.FechaEmisionDocumentoSustento = Convert.ToDateTime(FechaEmisionModificado);
            objNotacredito.ValorTotal = decimal.Parse(ImporteTotal);
            objNotacredito.IdCompania = int.Parse(IdCompania);
            objNotacredito.Activo = true;
            objNotacredito.Ruc = Ruc;

            JArray adicionales;
            adicionales = JArray.Parse(Adicional);
            // Children<JObject> skips array elements that are not objects, and an empty array
            // registers no additional fields. Each object needs Nombre and Valor with that exact
            // casing. Otherwise FirstOrDefault returns null and the .Value access throws.
            foreach (JObject adicion in adicionales.Children<JObject>())
            {
                tblNotaDebitoAdicional adicionaldet = new tblNotaDebitoAdicional();
                adicionaldet.Nombre = adicion.Properties().Where(propiedad => propiedad.Name.Equals("Nombre")).FirstOrDefault().Value.ToString();
                adicionaldet.Valor = adicion.Properties().Where(propiedad => propiedad.Name.Equals("Valor")).FirstOrDefault().Value.ToString();
                adicionaldet.Activo = true;
                listaAdicional.Add(adicionaldet);
            }

            // Builds only one tax line per note, from the separate scalar arguments rather than
            // from a JSON list.
            objImpuesto.Codigo = int.Parse(Codigo);
            objImpuesto.CodigoPorcentaje = int.Parse(CodigoPorcentaje);
            objImpuesto.Tarifa = decimal.Parse(Tarifa);
            objImpuesto.BaseImponible = decimal.Parse(BaseImponible);
            objImpuesto.Valor = decimal.Parse(Valor);
            objImpuesto.Activo = true;

            JArray detalles;
            detalles = JArray.Parse(Detalle);
            foreach (JObject detalle in detalles.Children<JObject>())
            {
                tblNotaDebitoMotivo motivodetalle = new tblNotaDebitoMotivo();
                motivodetalle.Razon = detalle.Properties().Where(propiedad => propiedad.Name.Equals("RazonModificacion")).FirstOrDefault().Value.ToString();
                // ValorModificacion is stored as its JSON text without numeric parsing.
                motivodetalle.Valor = detalle.Properties().Where(propiedad => propiedad.Name.Equals("ValorModificacion")).FirstOrDefault().Value.ToString();
                motivodetalle.Activo = true;
                listaMotivos.Add(motivodetalle);
            }


            // Sends header, reasons, additional fields and tax in one call, and uses only the
            // boolean it returns.
            Result = objN.NotaDebito_Registrar(objNotacredito, listaMotivos, listaAdicional, objImpuesto);


            // This message is the only outcome sent back. Exceptions thrown above propagate
            // instead of producing this error text.
            if (!Result)
            {
                return "Error al ingresar la Nota de Debito";
            }
            else
            {
                return "NotaDebito Ingresada Exitosamente";
            }
        }
    }
}
