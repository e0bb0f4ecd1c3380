/*
 * Serves a manual credit note entry page. On first load it fills the date box and the voucher-type
 * combo, and its static web methods answer client-side lookups and the final save. The company,
 * product, establishment and client lookups each open a new entity context, pull rows into memory,
 * filter them and return a JSON string built with JavaScriptSerializer. CrearNotaCredito takes
 * every field as a string and parses the scalars and two JSON arrays into a header, a detail list,
 * an extra-field list and one tax row. It hands all four to Operaciones.NotaCredito_Registrar in
 * one call, and no state is shared between the web methods.
 */
using Newtonsoft.Json.Linq;
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALLEMEX.Web.Operacion
{
    public partial class NotaCreditoManual : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so a postback keeps the user's edited date and does
            // not append the combo items again, since CargarComboTipoComprobante adds items
            // without clearing the list.
            if (!IsPostBack)
            {
                // The custom yyyy-MM-dd pattern gives a four-digit year followed by a two-digit
                // month and day, whatever order the server culture would use.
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
            drabevo_FEEntities BD = new drabevo_FEEntities();
            List<tblCompania> companias = new List<tblCompania>();
            if (campo.Equals("razonsocial"))
            {
                // The whole table is loaded before filtering, so matching is an in-memory,
                // case-insensitive substring test. Take(5) comes before OrderBy, so the result is
                // the first five active matches in table order, then sorted. An empty cadena
                // matches every non-null name because IndexOf returns 0, and a null cadena throws.
                companias = BD.tblCompania.ToList().Where(compania => compania.RazonSocial != null && compania.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.RazonSocial).ToList();
            }
            else if (campo.Equals("ruc"))
            {
                companias = BD.tblCompania.ToList().Where(compania => compania.Ruc != null && compania.Ruc.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            else if (campo.Equals("nombre"))
            {
                // Matches on Nombre but sorts the five results by Ruc.
                companias = BD.tblCompania.ToList().Where(compania => compania.Nombre != null && compania.Nombre.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && compania.Activo).Take(5).OrderBy(compania => compania.Ruc).ToList();
            }
            // An unrecognised campo leaves the list empty, which serializes to [].
            return new JavaScriptSerializer().Serialize(companias);
        }

        [WebMethod]
        public static string BuscarProducto(string cadena, string campo, string cia)
        {
            drabevo_FEEntities BD = new drabevo_FEEntities();
            List<spProducto_Consultar_Result> productos = new List<spProducto_Consultar_Result>();
            if (campo.Equals("descripcion"))
            {
                // int.Parse throws on a non-numeric cia. The procedure result is materialised,
                // filtered by a description substring and cut to five before it is sorted.
                productos = BD.spProducto_Consultar(0, int.Parse(cia)).ToList().Where(producto => producto.Descripcion != null && producto.Descripcion.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0).Take(5).OrderBy(producto => producto.Descripcion).ToList();
            }
            else if (campo.Equals("codigo"))
            {
                productos = BD.spProducto_Consultar(0, int.Parse(cia)).ToList().Where(producto => producto.CodigoProducto != null && producto.CodigoProducto.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0).Take(5).OrderBy(producto => producto.CodigoProducto).ToList();
            }
            // Any campo other than descripcion or codigo returns [].
            return new JavaScriptSerializer().Serialize(productos);
        }

        [WebMethod]
        public static string BuscarEstablecimientos(int IdCompania)
        {
            drabevo_FEEntities BD = new drabevo_FEEntities();
            List<spEstablecimiento_Consultar_Result> establecimientos = new List<spEstablecimiento_Consultar_Result>();
            // Returns every row the procedure yields for the company, with no filtering or limit.
            establecimientos = BD.spEstablecimiento_Consultar(0, IdCompania).ToList();
            return new JavaScriptSerializer().Serialize(establecimientos);
        }

        [WebMethod]
        public static string BuscarCliente(string cadena, string campo)
        {
            drabevo_FEEntities BD = new drabevo_FEEntities();
            List<tblCliente> clientes = new List<tblCliente>();
            if (campo.Equals("razonsocial"))
            {
                // Uses the same in-memory pattern as BuscarCompania: only active clients are kept,
                // and the first five matches are taken before sorting.
                clientes = BD.tblCliente.ToList().Where(cliente => cliente.RazonSocial != null && cliente.RazonSocial.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && cliente.Activo).Take(5).OrderBy(cliente => cliente.RazonSocial).ToList();
            }
            else if (campo.Equals("documento"))
            {
                clientes = BD.tblCliente.ToList().Where(cliente => cliente.Documento != null && cliente.Documento.IndexOf(cadena, StringComparison.OrdinalIgnoreCase) >= 0 && cliente.Activo).Take(5).OrderBy(cliente => cliente.Documento).ToList();
            }
            return new JavaScriptSerializer().Serialize(clientes);
        }

        private bool CargarComboTipoComprobante()
        {
            LoggedUser oUsuario = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion MD = new CALLEMEX.DLL.Configuracion();

            List<spTipoComprobante_Consultar_Result> Combo = new List<spTipoComprobante_Consultar_Result>();
            Combo = MD.TipoComprobante_Consultar(0);
            // The placeholder with value 0 is added only when there are no types or several. With
            // exactly one type, the list holds just that item, so it is selected by default.
            if (Combo.Count == 0 || Combo.Count > 1)
            {
                cboComprobanteModi.Items.Add(new ListItem("-Seleccionar-", "0"));
            }
            for (int i = 0; i < Combo.Count; i++)
            {
                cboComprobanteModi.Items.Add(new ListItem(Combo[i].Nombre, Combo[i].Codigo));
            }
            return true;
        }

        [WebMethod]
        public static string CrearNotaCredito(string IdCompania, string Ruc, string Establecimiento, string IdCliente, string FechaEmision, string CodigoDocumentoModificado, string ComprobanteModificado, string FechaEmisionModificado, string RazonModificado,
                                                string TotalSinImpuestos, string ImporteTotal, string Codigo, string CodigoPorcentaje, string BaseImponible, string Valor, string Detalle, string Adicional)
        {
            tblNotaCredito oNotaCredito = new tblNotaCredito();
            tblNotaCreditoImpuesto oNotaCreditoimpuesto = new tblNotaCreditoImpuesto();
            List<tblNotaCreditoDetalle> lstDetalle = new List<tblNotaCreditoDetalle>();
            List<tblNotaCreditoAdicional> lstNotaCreditoAdicional = new List<tblNotaCreditoAdicional>();
            Operaciones MD = new Operaciones();
            bool consulta = false;
            int cantidadDecimalesSistema = 0;

            oNotaCredito.Ruc = Ruc;
            // The document code is the same for every note built here, as are the currency, the
            // accounting-obligation flag and the active flag set below.
            oNotaCredito.CodigoDocumento = "04";
            // The literal text undefined counts as no establishment chosen and falls back to 001.
            if (Establecimiento == "undefined")
            {
                oNotaCredito.Establecimiento = "001";
            }
            else
            {
                oNotaCredito.Establecimiento = Establecimiento;
            }
            oNotaCredito.IdComprobante = 0;
            oNotaCredito.IdNotaCreditoCliente = IdCliente;
            // Convert.ToDateTime and decimal.Parse use the server's current culture and throw on
            // text they cannot read. That aborts the call before anything is registered.
            oNotaCredito.FechaEmision = Convert.ToDateTime(FechaEmision);
            oNotaCredito.ContribuyenteEspecial = "";
            oNotaCredito.TotalSinImpuestos = decimal.Parse(TotalSinImpuestos);
            oNotaCredito.CodigoDocumentoModificado = CodigoDocumentoModificado;
            oNotaCredito.NumeroDocumentoModificado = ComprobanteModificado;
            oNotaCredito.ObligadoContabilidad = "SI";
            // ValorModificacion takes the total amount, while TotalSinImpuestos above holds the
            // pre-tax amount.
            oNotaCredito.ValorModificacion = decimal.Parse(ImporteTotal);
            oNotaCredito.Moneda = "DOLAR";
            oNotaCredito.Motivo = RazonModificado;
            oNotaCredito.FechaEmisionDocSustento = Convert.ToDateTime(FechaEmisionModificado);
            oNotaCredito.IdCompania = int.Parse(IdCompania);
            oNotaCredito.Activo = true;            
            oNotaCredito.Ruc = Ruc;
            // Adicional must be a JSON array, and only its object elements are read. Each object
            // needs both Nombre and Valor; otherwise FirstOrDefault yields null and the Value
            // access throws. For example, [{"Nombre":"Nota","Valor":"x"}] gives one additional
            // row.
            JArray jsonAdicional = JArray.Parse(Adicional);
            foreach (JObject item in jsonAdicional.Children<JObject>())
            {
                tblNotaCreditoAdicional AdicionalNotaCredito = new tblNotaCreditoAdicional();
                AdicionalNotaCredito.Nombre = item.Properties().Where(propiedad => propiedad.Name.Equals("Nombre"))
                                                           .FirstOrDefault()
                                                           .Value.ToString();
                AdicionalNotaCredito.Valor = item.Properties().Where(propiedad => propiedad.Name.Equals("Valor"))
                                                           .FirstOrDefault()
                                                           .Value.ToString();
                AdicionalNotaCredito.Activo = true;
                lstNotaCreditoAdicional.Add(AdicionalNotaCredito);
            }
            // Only one tax row is built per note, from the four scalar tax fields.
            oNotaCreditoimpuesto.Codigo = int.Parse(Codigo);
            oNotaCreditoimpuesto.CodigoPorcentaje = int.Parse(CodigoPorcentaje);
            oNotaCreditoimpuesto.BaseImponible = decimal.Parse(BaseImponible);
            oNotaCreditoimpuesto.Valor = decimal.Parse(Valor);
            oNotaCreditoimpuesto.Activo = true;

            // Each detail object must carry IdProducto, CodigoPrincipal, Cantidad,
            // PrecioTotalSinImpuesto and Descripcion; a missing key throws as above. Numbers are
            // parsed from their JSON text, so a Cantidad of 2.5 becomes decimal 2.5 only where the
            // culture reads a dot as the decimal separator.
            JArray jsonDetalle = JArray.Parse(Detalle);
            foreach (JObject item in jsonDetalle.Children<JObject>())
            {
                tblNotaCreditoDetalle notacreditodetalle = new tblNotaCreditoDetalle();

                // The client-side line id is left empty for every detail.
                notacreditodetalle.IdNotaCreditoDetalleCliente = "";
                notacreditodetalle.IdProducto = int.Parse(item.Properties().Where(propiedad => propiedad.Name.Equals("IdProducto"))
                                                          .FirstOrDefault()
                                                          .Value.ToString());
                notacreditodetalle.CodigoInterno = item.Properties().Where(propiedad => propiedad.Name.Equals("CodigoPrincipal"))
                                                          .FirstOrDefault()
                                                          .Value.ToString();
                notacreditodetalle.Cantidad = decimal.Parse(item.Properties().Where(propiedad => propiedad.Name.Equals("Cantidad"))
                                                          .FirstOrDefault()
                                                          .Value.ToString());
                notacreditodetalle.PrecioTotalSinImpuesto = decimal.Parse(item.Properties().Where(propiedad => propiedad.Name.Equals("PrecioTotalSinImpuesto"))
                                                          .FirstOrDefault()
                                                          .Value.ToString());
                notacreditodetalle.Descripcion = item.Properties().Where(propiedad => propiedad.Name.Equals("Descripcion"))
                                                          .FirstOrDefault()
                                                          .Value.ToString();
                // CodigoPrincipal feeds both CodigoInterno and CodigoAdicional.
                notacreditodetalle.CodigoAdicional = item.Properties().Where(propiedad => propiedad.Name.Equals("CodigoPrincipal"))
                                                          .FirstOrDefault()
                                                          .Value.ToString();
                notacreditodetalle.Activo = true;
                lstDetalle.Add(notacreditodetalle);
            }

            // The header, details, additional fields and tax row are passed together in one call.
            // Its boolean result picks which of the two plain-string messages goes back to the
            // client, while parse errors surface as exceptions instead of the error message.
            consulta = MD.NotaCredito_Registrar(oNotaCredito, lstDetalle, lstNotaCreditoAdicional, oNotaCreditoimpuesto);
            if (!consulta)
            {
                return "Error al ingresar la Nota de Credito";
            }
            return "Nota de Credito Ingresada Exitosamente";
        }
    }
}
