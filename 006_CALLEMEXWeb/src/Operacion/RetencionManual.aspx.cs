/*
 * Backs a page for entering a retention record by hand. The first GET prefills a date, and client
 * script calls the static web methods to search companies, clients and establishments as JSON.
 * CrearRetencion parses the header fields and turns the Adicional JSON array into additional-field
 * rows and the Detalle JSON array into tax rows. It then passes all three to
 * Operaciones.Retencion_Registrar and maps the boolean result to a message. Each static method
 * opens its own entity context and keeps no shared state.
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
    public partial class RetencionManual : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first load, so a postback keeps the date the user entered.
            if (!IsPostBack)
            {
                // Sets today's date as year-month-day text. Unlike the debit-note page, there is
                // no voucher-type dropdown to fill here.
                txtFechaDesde.Text = DateTime.Today.ToString("yyyy-MM-dd");
            }

        }

        protected void lkNuevo_Click(object sender, EventArgs e)
        {

        }

        [WebMethod]
        public static string BuscarCompania(string cadena, string campo)
        {
            // Loads the full company table and filters it in memory, keeping active rows whose
            // chosen field contains cadena, ignoring case. An unknown campo gives "[]".
            drabevo_FEEntities obj = new drabevo_FEEntities();
            List<tblCompania> lista = new List<tblCompania>();
            if (campo.Equals("razonsocial"))
            {
                // Keeps the first five matches in loaded order and then sorts them, so the result
                // is not the alphabetically first five overall.
                lista = obj.tblCompania.ToList().Where(compania => compania.RazonSocial != null && compania.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo == true).Take(5).OrderBy(compania => compania.RazonSocial).ToList();
            }
            else if (campo.Equals("ruc"))
            {
                lista = obj.tblCompania.ToList().Where(compania => compania.Ruc != null && compania.Ruc.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo == true).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            else if (campo.Equals("nombre"))
            {
                // Searches Nombre but sorts by Ruc.
                lista = obj.tblCompania.ToList().Where(compania => compania.Nombre != null && compania.Nombre.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo == true).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(lista);

        }

        [WebMethod]
        public static string BuscarEstablecimientos(int IdCompania)
        {
            drabevo_FEEntities obj = new drabevo_FEEntities();
            List<spEstablecimiento_Consultar_Result> lista = new List<spEstablecimiento_Consultar_Result>();
            lista = obj.spEstablecimiento_Consultar(0, IdCompania).ToList();
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(lista);
        }

        [WebMethod]
        public static string BuscarCliente(string cadena, string campo)
        {
            // Uses the same search scheme for active clients by razonsocial or documento, capped
            // at five rows.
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

        /// <summary>
        /// All values arrive as text. Any parse failure or missing JSON property throws, and
        /// nothing is registered.
        /// </summary>
        [WebMethod]
        public static string CrearRetencion(string IdCompania, string Ruc, string Establecimiento, string IdCliente, string FechaEmision, string PeriodoFiscal, string Detalle, string Adicional)
        {
            tblRetencion objNotacredito = new tblRetencion();
           
            List<tblRetencionImpuesto> listaMotivos = new List<tblRetencionImpuesto>();
            List<tblRetencionAdicional> listaAdicional = new List<tblRetencionAdicional>();

            Operaciones objN = new Operaciones();
            bool Result = false;
            int Orden = 0;
            objNotacredito.Ruc = Ruc;
            objNotacredito.CodigoDocumento = "07";
            // Falls back to "001" only when the client sends the literal text "undefined". Any
            // other value, even an empty one, is stored as given. For example, "undefined" becomes
            // "001" and "002" stays "002".
            if (Establecimiento == "undefined")
            {objNotacredito.Establecimiento = "001";
            }
            else
            {objNotacredito.Establecimiento = Establecimiento;
            }
            objNotacredito.IdComprobante = 0;
            objNotacredito.IdRetencionCliente = IdCliente;
            // Parses the date with the server's current culture.
            objNotacredito.FechaEmision = Convert.ToDateTime(FechaEmision);
            objNotacredito.ContribuyenteEspecial = "";
            objNotacredito.PeriodoFiscal = PeriodoFiscal;
            objNotacredito.ObligadoContabilidad = "SI";
            objNotacredito.IdCompania = int.Parse(IdCompania);
            objNotacredito.Activo = true ;
            objNotacredito.Ruc = Ruc;
            JArray adicionales;
            adicionales = JArray.Parse(Adicional);
            // Skips non-object elements. Each object needs Nombre and Valor keys with that exact
            // casing, or the .Value access on the null FirstOrDefault result throws.
            foreach (JObject adicion in adicionales.Children<JObject>())
            {
                tblRetencionAdicional adicionaldet = new tblRetencionAdicional();
                adicionaldet.Nombre = adicion.Properties().Where(propiedad => propiedad.Name.Equals("Nombre")).FirstOrDefault().Value.ToString();
                adicionaldet.Valor = adicion.Properties().Where(propiedad => propiedad.Name.Equals("Valor")).FirstOrDefault().Value.ToString();
                adicionaldet.Activo = true;
                listaAdicional.Add(adicionaldet);
            }
            
            JArray detalles;
            detalles = JArray.Parse(Detalle);
            // Each detail object must carry TipoImpuesto, Comprobante, TipoComprobante,
            // FechaEmisionComprobante, BaseImponible, PorcentajeRetener and ValorRetenido, or the
            // row throws. Under a culture with a point separator, for example, "TipoImpuesto":"1"
            // and "BaseImponible":"100.00" give Codigo 1 and BaseImponible 100.00.
            foreach (JObject detalle in detalles.Children<JObject>())
            {
                tblRetencionImpuesto motivodetalle = new tblRetencionImpuesto();
                motivodetalle.Codigo = int.Parse(detalle.Properties().Where(propiedad => propiedad.Name.Equals("TipoImpuesto")).FirstOrDefault().Value.ToString());
                motivodetalle.NumeroDocumentoSustento = detalle.Properties().Where(propiedad => propiedad.Name.Equals("Comprobante")).FirstOrDefault().Value.ToString();
                motivodetalle.CodigoDocumentoSustento = detalle.Properties().Where(propiedad => propiedad.Name.Equals("TipoComprobante")).FirstOrDefault().Value.ToString();
                motivodetalle.FechaEmisionDocumentoSustento = DateTime.Parse(detalle.Properties().Where(propiedad => propiedad.Name.Equals("FechaEmisionComprobante")).FirstOrDefault().Value.ToString());
                motivodetalle.BaseImponible = decimal.Parse(detalle.Properties().Where(propiedad => propiedad.Name.Equals("BaseImponible")).FirstOrDefault().Value.ToString());
                motivodetalle.PorcentajeRetener = decimal.Parse(detalle.Properties().Where(propiedad => propiedad.Name.Equals("PorcentajeRetener")).FirstOrDefault().Value.ToString());
                // ValorRetenido is taken as sent and not recomputed from BaseImponible and
                // PorcentajeRetener.
                motivodetalle.ValorRetenido = decimal.Parse(detalle.Properties().Where(propiedad => propiedad.Name.Equals("ValorRetenido")).FirstOrDefault().Value.ToString());
                motivodetalle.Activo = true;
                
                listaMotivos.Add(motivodetalle);
                Orden = Orden + 1;
            }


            // Sends header, tax rows and additional rows together in one call. An empty Detalle
            // array sends an empty tax list.
            Result = objN.Retencion_Registrar(objNotacredito, listaMotivos, listaAdicional);


            // Only the boolean outcome reaches the client, as text. Exceptions propagate instead
            // of producing this message.
            if (!Result)
            {
                return "Error al ingresar la Retencion";
            }
            else
            {
                return "Retencion Ingresada Exitosamente";
            }
        }
    }
}
