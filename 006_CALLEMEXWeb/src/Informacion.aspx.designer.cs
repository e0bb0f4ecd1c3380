namespace CALLEMEX.Web
{
    public partial class Informacion
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.TextBox txtNombres;

        protected global::System.Web.UI.WebControls.TextBox txtApellidos;

        protected global::System.Web.UI.WebControls.TextBox txtUsuario;

        protected global::System.Web.UI.WebControls.TextBox txtCedula;

        protected global::System.Web.UI.WebControls.TextBox txtCompania;

        protected global::System.Web.UI.WebControls.TextBox txtPerfil;

        protected global::System.Web.UI.WebControls.TextBox txtCorreo;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtcorreo;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtcorreo;

        protected global::System.Web.UI.WebControls.TextBox txtTelefono;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxttelefono;

        protected global::System.Web.UI.WebControls.TextBox txtCelular;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtCelular;
    }
}
