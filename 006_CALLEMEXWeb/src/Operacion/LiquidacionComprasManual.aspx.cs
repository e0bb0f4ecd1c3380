/*
 * Code-behind for a page where a user enters a purchase settlement by hand. The first request
 * fills a default date, and later work goes through static page methods called from client script.
 * Two methods look up active companies or clients by a chosen field, and one lists a company's
 * establishments; all three return JSON. CrearLiquidacionCompras turns posted strings and two JSON
 * arrays into a header, detail rows and additional fields, then hands them to
 * Operaciones.LiquidacionCompras_Registrar. Each method opens its own entity context, so no state
 * carries over between calls.
 */
using ClosedXML.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALLEMEX.Web.Operacion
{
    public partial class LiquidacionComprasManual : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The default date is set only on the first GET; on postbacks the user's entry in the
            // text box is kept.
            if (!IsPostBack)
            {
                txtFechaDesde.Text = DateTime.Today.ToString("yyyy-MM-dd");
            }
        }

        protected void lkNuevo_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Static page method: it has no page instance, so it cannot read the page's controls and
        /// works only from its arguments.
        /// </summary>
        [WebMethod]
        public static string BuscarCompania(string cadena, string campo)
        {
            drabevo_FEEntities ctx = new drabevo_FEEntities();
            List<tblCompania> Companias = new List<tblCompania>();
            // A campo value other than the three handled leaves the list empty, so the client gets
            // "[]"; a null campo throws on Equals.
            if (campo.Equals("razonsocial"))
            {
                // The whole table is loaded and filtered in memory. Take(5) keeps the first five
                // matches in table order, and OrderBy then sorts only those five. For example,
                // with eight matches, five are returned and the other three never appear.
                Companias = ctx.tblCompania.ToList().Where(compania => compania.RazonSocial != null && compania.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.RazonSocial).ToList();
            }
            else if (campo.Equals("ruc"))
            {
                Companias = ctx.tblCompania.ToList().Where(compania => compania.Ruc != null && compania.Ruc.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            else if (campo.Equals("nombre"))
            {
                // Name matches are sorted by Ruc, not by Nombre.
                Companias = ctx.tblCompania.ToList().Where(compania => compania.Nombre != null && compania.Nombre.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();

            // The entity objects are serialized as they are, so the client receives all of their
            // public properties.
            return jsonSerializer.Serialize(Companias);
        }

        [WebMethod]
        public static string BuscarCliente(string cadena, string campo)
        {
            drabevo_FEEntities ctx = new drabevo_FEEntities();
            List<tblCliente> Clientes = new List<tblCliente>();
            // Clients can be searched only by "razonsocial" or "documento"; any other field
            // returns an empty JSON array.
            if (campo.Equals("razonsocial"))
            {
                Clientes = ctx.tblCliente.ToList().Where(cliente => cliente.RazonSocial != null && cliente.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && cliente.Activo).Take(5).OrderBy(cliente => cliente.RazonSocial).ToList();
            }
            else if (campo.Equals("documento"))
            {
                Clientes = ctx.tblCliente.ToList().Where(cliente => cliente.Documento != null && cliente.Documento.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && cliente.Activo).Take(5).OrderBy(cliente => cliente.Documento).ToList();
            }
            var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();

            return jsonSerializer.Serialize(Clientes);
        }

        [WebMethod]
        public static string BuscarEstablecimientos(int IdCompania)
        {
            drabevo_FEEntities ctx = new drabevo_FEEntities();
            List<spEstablecimiento_Consultar_Result> Establecimientos = new List<spEstablecimiento_Consultar_Result>();

            // The stored procedure's result rows are returned as they are.
            Establecimientos = ctx.spEstablecimiento_Consultar(0, IdCompania).ToList();

            var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();

            return jsonSerializer.Serialize(Establecimientos);
        }

        [WebMethod]
        public static string CrearLiquidacionCompras(string IdCompania, string Ruc, string Establecimiento, string IdCliente, string FechaEmision, string TotalDescuento, string TotalSinImpuestos, string ImporteTotal, string TotalImpuestoReembolso, string TotalBaseImponibleReembolso, string Detalle,string Adicional)
        {
            tblLiquidacionCompras Comprobante = new tblLiquidacionCompras();
            List<tblLiquidacionComprasDetalle> Detalles = new List<tblLiquidacionComprasDetalle>();
            List<tblLiquidacionComprasAdicional> Adicionales = new List<tblLiquidacionComprasAdicional>();

            Operaciones operaciones = new Operaciones();

            bool insertarComprobante = false;

            Comprobante.IdComprobante = 0;
            Comprobante.IdLiquidacionComprasCliente = IdCliente;

            Comprobante.CodigoDocumento = "03";
            Comprobante.Establecimiento = Establecimiento;
            // Amounts and the date are parsed under the server's current culture. A malformed
            // value throws, and the exception reaches the client instead of the error message
            // below.
            Comprobante.FechaEmision = Convert.ToDateTime(FechaEmision);
            Comprobante.ContribuyenteEspecial = "";
            Comprobante.TotalSinImpuestos = decimal.Parse(TotalSinImpuestos);
            Comprobante.TotalDescuento = decimal.Parse(TotalDescuento);


            Comprobante.ImporteTotal = decimal.Parse(ImporteTotal);

            Comprobante.ObligadoContabilidad = "SI";
            Comprobante.TotalImpuestoReembolso = decimal.Parse(TotalImpuestoReembolso);
            Comprobante.TotalBaseImponibleReembolso = decimal.Parse(TotalBaseImponibleReembolso);
            Comprobante.Moneda = "DOLAR";

            Comprobante.IdCompania = int.Parse(IdCompania);
            Comprobante.Activo = true;

            Comprobante.Ruc = Ruc;

            JArray DetalleArray = JArray.Parse(Adicional);

            foreach (JObject registro in DetalleArray.Children<JObject>())
            {
                tblLiquidacionComprasAdicional Det = new tblLiquidacionComprasAdicional();

                // Property names are matched case-sensitively. If a property is missing,
                // FirstOrDefault returns null and reading .Value throws.
                Det.Nombre = registro.Properties().Where(propiedad => propiedad.Name.Equals("Nombre")).ToList().FirstOrDefault().Value.ToString();
                Det.Valor = registro.Properties().Where(propiedad => propiedad.Name.Equals("Valor")).ToList().FirstOrDefault().Value.ToString();
                Det.Activo = true;


                Adicionales.Add(Det);
            }


            DetalleArray = JArray.Parse(Detalle);

            // Each detail object must carry all seven properties used below; non-object entries in
            // the array are skipped by Children<JObject>().
            foreach (JObject registro in DetalleArray.Children<JObject>())
            {
                tblLiquidacionComprasDetalle Det = new tblLiquidacionComprasDetalle();

                Det.CodigoPrincipal = registro.Properties().Where(propiedad => propiedad.Name.Equals("CodigoPrincipal")).ToList().FirstOrDefault().Value.ToString();
                Det.CodigoAuxiliar= registro.Properties().Where(propiedad => propiedad.Name.Equals("CodigoAuxiliar")).ToList().FirstOrDefault().Value.ToString();
                Det.Descripcion = registro.Properties().Where(propiedad => propiedad.Name.Equals("Descripcion")).ToList().FirstOrDefault().Value.ToString();

                // Numeric fields go through the token's text and then decimal.Parse. A JSON number
                // 2.5 becomes "2.5" before parsing, and a non-numeric value throws
                // FormatException.
                Det.Cantidad = decimal.Parse(registro.Properties().Where(propiedad => propiedad.Name.Equals("Cantidad")).ToList().FirstOrDefault().Value.ToString());
                Det.PrecioUnitario = decimal.Parse(registro.Properties().Where(propiedad => propiedad.Name.Equals("PrecioUnitario")).ToList().FirstOrDefault().Value.ToString());
                Det.Descuento = decimal.Parse(registro.Properties().Where(propiedad => propiedad.Name.Equals("Descuento")).ToList().FirstOrDefault().Value.ToString());
                Det.PrecioTotalSinImpuesto = decimal.Parse(registro.Properties().Where(propiedad => propiedad.Name.Equals("PrecioTotalSinImpuesto")).ToList().FirstOrDefault().Value.ToString());
                Det.Activo = true;

                Detalles.Add(Det);
            }

            // The header, details and additional rows are registered in one call. Its boolean
            // result alone picks which message goes back to the client.
            insertarComprobante = operaciones.LiquidacionCompras_Registrar(Comprobante, Detalles, Adicionales);

            if (!insertarComprobante)
            {
                return "Error al ingresar la Liquidacion de Compras";
            }

            return "Liquidacion de Compras Ingresada Exitosamente";

        }

    }
}
