namespace CALLEMEX.Web
{
    public partial class SiteMaster
    {
        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.WebControls.Label lblNombreUsuario;

        protected global::System.Web.UI.WebControls.Label lblNombrePerfil;

        protected global::System.Web.UI.WebControls.Button btnSalir;

        protected global::System.Web.UI.WebControls.Image Image2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GHome;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GAbout;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GAdministracion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MUsuarios;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MPerfiles;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MCompania;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MProducto;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MCliente;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GConfiguracion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MParametros;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MCargaFirma;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MConfiguracionFirma;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MCondicionTipoComprobante;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MCompaniaTipoComprobantes;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MCambioPassword;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MImpuesto;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MBanner;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MNotificaciones;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MPuntoEmision;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GOperacion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MFacturacionManual;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MNotaCreditoManual;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MNotaDebitoManual;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MGuiaRemisionManual;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MGuiaRemisionGeneral;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MRetencionManual;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MLiquidacionComprasManual;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MAnulacionComprobante;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GComprobantes;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MComprobanteEmitido;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MComprobanteEmitidoCLiente;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Li1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MEstadoComprobante;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GRecepcion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MComprobanteRecepcion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MComprobantesAprobar;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MComprobantesRechazar;

        protected global::System.Web.UI.WebControls.Button btSalirToolbar;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;

        protected global::System.Web.UI.WebControls.Label lblAnioActual;

        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
