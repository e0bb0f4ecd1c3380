/*
 * Server side of a manual invoicing page. Page_Load fills a default date, and client script calls
 * the static page methods directly. Four search methods each open their own entity context and
 * return a JSON string. Companies, clients and products are filtered by a case-insensitive
 * substring and capped at five rows, while establishments are returned for a company without any
 * cap. Facturar turns string arguments and a JSON array of lines into an invoice header and detail
 * rows, hands both to Operaciones.Factura_Registrar, and returns a plain text status message.
 */
using Newtonsoft.Json.Linq;
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using Zen.Barcode;

namespace CALLEMEX.Web.Operacion
{
    public partial class FacturacionManual : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Sets the date only on the first request, so a postback keeps whatever date the user
            // entered.
            if (!IsPostBack)
            {
                // Writes the date in year-month-day order with dashes and leaves out the time.
                txtFechaDesde.Text = DateTime.Today.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Has no body, so a click only posts back, and Page_Load skips the date reset because
        /// IsPostBack is then true.
        /// </summary>
        protected void lkNuevo_Click(object sender, EventArgs e)
        { }


        /// <summary>
        /// Loads the whole company table into memory before filtering, so matching runs in .NET
        /// with OrdinalIgnoreCase. Take(5) runs before OrderBy, so it keeps the first five matches
        /// in table order and then sorts only those. An unknown campo leaves the list empty, which
        /// serializes to "[]". A null campo throws at campo.Equals.
        /// </summary>
        [WebMethod]
        public static string BuscarCompania(string cadena, string campo)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            List<tblCompania> listaCompania = new List<tblCompania>();

            if (campo.Equals("razonsocial"))
            {
                // Keeps only active companies whose RazonSocial contains cadena ignoring case, so
                // "sa" matches both "Salinas" and "Casa".
                listaCompania = db.tblCompania
                                    .ToList()
                                    .Where(compania => compania.RazonSocial != null && compania.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo == true)
                                    .Take(5)
                                    .OrderBy(compania => compania.RazonSocial)
                                    .ToList();

            }
            else if (campo.Equals("ruc"))
            {
                listaCompania = db.tblCompania
                                    .ToList()
                                    .Where(compania => compania.Ruc != null && compania.Ruc.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo == true)
                                    .Take(5)
                                    .OrderBy(compania => compania.Ruc)
                                    .ToList();
            }
            else if (campo.Equals("nombre"))
            {
                // Matches on Nombre, but the five results are sorted by Ruc.
                listaCompania = db.tblCompania
                                    .ToList()
                                    .Where(compania => compania.Nombre != null && compania.Nombre.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo == true)
                                    .Take(5)
                                    .OrderBy(compania => compania.Ruc)
                                    .ToList();
            }

            // Serializes the entity list to a JSON array string, which the calling script must
            // parse itself.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string lista = serializer.Serialize(listaCompania);
            return lista;
        }

        /// <summary>
        /// Follows the same pattern as BuscarCompania for active clients, searching RazonSocial or
        /// Documento. Any other campo returns "[]".
        /// </summary>
        [WebMethod]
        public static string BuscarCliente(string cadena, string campo)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            List<tblCliente> listaCliente = new List<tblCliente>();

            if (campo.Equals("razonsocial"))
            {
                listaCliente = db.tblCliente
                                    .ToList()
                                    .Where(cliente => cliente.RazonSocial != null && cliente.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && cliente.Activo == true)
                                    .Take(5)
                                    .OrderBy(compania => compania.RazonSocial)
                                    .ToList();

            }
            else if (campo.Equals("documento"))
            {
                listaCliente = db.tblCliente
                                    .ToList()
                                    .Where(cliente => cliente.Documento != null && cliente.Documento.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && cliente.Activo == true)
                                    .Take(5)
                                    .OrderBy(compania => compania.Documento)
                                    .ToList();
            }

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string lista = serializer.Serialize(listaCliente);
            return lista;
        }

        /// <summary>
        /// Parses cia with Int32.Parse, so non-numeric text throws FormatException. The stored
        /// procedure runs with 0 as its first argument and the company id as its second, and its
        /// full result is then filtered in memory. Take(5) again comes before OrderBy.
        /// </summary>
        [WebMethod]
        public static string BuscarProducto(string cadena, string campo, string cia)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            List<spProducto_Consultar_Result> listaProducto = new List<spProducto_Consultar_Result>();
            if (campo.Equals("descripcion"))
            {
                listaProducto = db.spProducto_Consultar(0, Int32.Parse(cia)).ToList()
                                    .Where(producto => producto.Descripcion != null && producto.Descripcion.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0)
                                    .Take(5)
                                    .OrderBy(producto => producto.Descripcion)
                                    .ToList();
            }
            else if (campo.Equals("codigo"))
            {
                listaProducto = db.spProducto_Consultar(0, Int32.Parse(cia)).ToList()
                                   .Where(producto => producto.CodigoProducto != null && producto.CodigoProducto.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0)
                                   .Take(5)
                                   .OrderBy(producto => producto.CodigoProducto)
                                   .ToList();

            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string lista = serializer.Serialize(listaProducto);
            return lista;
        }

        /// <summary>
        /// Returns every row the procedure gives for the company, with no text filter or row limit.
        /// </summary>
        [WebMethod]
        public static string BuscarEstablecimientos(int IdCompania)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            List<spEstablecimiento_Consultar_Result> listaEstablecimiento = new List<spEstablecimiento_Consultar_Result>();

            listaEstablecimiento = db.spEstablecimiento_Consultar(0, IdCompania)
                .ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string lista = serializer.Serialize(listaEstablecimiento);
            return lista;
        }

        /// <summary>
        /// Every numeric and date argument arrives as text and is parsed with the server's current
        /// culture. A malformed value throws an exception before Factura_Registrar is reached, and
        /// that exception surfaces to the caller instead of the error message. The header gets
        /// fixed values for document code, accounting flag, currency and zero retentions.
        /// </summary>
        [WebMethod]
        public static string Facturar(string IdCompania, string Ruc, string Establecimiento, string IdCliente, string FechaEmision, string TotalDescuento, string Propina, string TotalSinImpuestos, string ImporteTotal, string Detalle)
        {
            tblFactura factura = new tblFactura();
            List<tblFacturaDetalle> listDetalle = new List<tblFacturaDetalle>();
            Operaciones operacionProvider = new Operaciones();
            bool _Creado = false;

            factura.IdComprobante = 0; //nuevo
            factura.IdFacturaCliente = IdCliente;
            factura.CodigoDocumento = "01";
            factura.Establecimiento = Establecimiento;
            factura.FechaEmision = Convert.ToDateTime(FechaEmision);
            factura.ContribuyenteEspecial = "";
            factura.TotalSinImpuestos = decimal.Parse(TotalSinImpuestos);
            factura.TotalDescuento = decimal.Parse(TotalDescuento);
            factura.Propina = decimal.Parse(Propina);
            factura.ObligadoContabilidad = "SI";
            factura.GuiaRemision = "";
            factura.ImporteTotal = decimal.Parse(ImporteTotal);
            factura.Moneda = "DOLAR";
            factura.ValorRetencionIva = 0.00M;
            factura.ValorRetencionRenta = 0.00M;
            factura.IdCompania = Int32.Parse(IdCompania);
            factura.Activo = true;
            factura.Ruc = Ruc;


            // Detalle must be a JSON array of objects, and elements that are not objects are
            // skipped by Children<JObject>. Each object needs IdProducto, CodigoPrincipal,
            // Cantidad, Descuento, PrecioTotalSinImpuesto and Descripcion. If one is missing,
            // FirstOrDefault returns null and reading .Value throws. For example,
            // [{"IdProducto":3,"CodigoPrincipal":"A1","Cantidad":2,"Descuento":0,"PrecioTotalSinImpuesto":10,"Descripcion":"X"}]
            // yields one line with IdProducto 3 and Cantidad 2.
            JArray array = JArray.Parse(Detalle);
            foreach (JObject jObject in array.Children<JObject>())
            {

                tblFacturaDetalle detalle = new tblFacturaDetalle();
                detalle.IdFacturaDetalleCliente = "";
                detalle.IdProducto = Int32.Parse(jObject.Properties().Where(propiedad => propiedad.Name.Equals("IdProducto")).FirstOrDefault().Value.ToString());
                detalle.CodigoPrincipal = jObject.Properties().Where(propiedad => propiedad.Name.Equals("CodigoPrincipal")).FirstOrDefault().Value.ToString();
                detalle.Cantidad = decimal.Parse(jObject.Properties().Where(propiedad => propiedad.Name.Equals("Cantidad")).FirstOrDefault().Value.ToString());
                detalle.Descuento = decimal.Parse(jObject.Properties().Where(propiedad => propiedad.Name.Equals("Descuento")).FirstOrDefault().Value.ToString());
                detalle.PrecioTotalSinImpuesto = decimal.Parse(jObject.Properties().Where(propiedad => propiedad.Name.Equals("PrecioTotalSinImpuesto")).FirstOrDefault().Value.ToString());
                detalle.IdProductoCliente = "";
                detalle.Descripcion = jObject.Properties().Where(propiedad => propiedad.Name.Equals("Descripcion")).FirstOrDefault().Value.ToString();
                // CodigoAuxiliar takes the same value as CodigoPrincipal.
                detalle.CodigoAuxiliar = jObject.Properties().Where(propiedad => propiedad.Name.Equals("CodigoPrincipal")).FirstOrDefault().Value.ToString();
                detalle.Activo = true;

                listDetalle.Add(detalle);
            }
            // Passes the header and all its lines in a single call, and its boolean result alone
            // decides which message is returned.
            _Creado = operacionProvider.Factura_Registrar(factura, listDetalle);

            if (!_Creado)
            {
                // Both outcomes come back as plain Spanish text rather than JSON, so the client
                // must compare strings to tell success from failure.
                return "Error al ingresar la factura";
            }

            return "Factura Ingresada Exitosamente";
        }
    }
}
