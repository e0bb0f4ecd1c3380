<%@ Page Title="Usuario" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NUsuarios.aspx.cs" Inherits="CALLEMEX.Web.Administracion.NUsuarios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Usuario</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" Visible="false" />
    <p>Cédula<br /><asp:TextBox ID="txtCedula" runat="server" MaxLength="10" />
        <asp:RequiredFieldValidator ID="vtxtCedula" runat="server" ControlToValidate="txtCedula" ErrorMessage="Ingrese la cédula." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtCedula" runat="server" ControlToValidate="txtCedula" ValidationExpression="^[0-9]{10}$" ErrorMessage="Cédula no válida." ForeColor="Red" /></p>
    <p>Nombres<br /><asp:TextBox ID="txtNombres" runat="server" MaxLength="150" />
        <asp:RequiredFieldValidator ID="vtxtNombre" runat="server" ControlToValidate="txtNombres" ErrorMessage="Ingrese los nombres." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtNombre" runat="server" ControlToValidate="txtNombres" ValidationExpression="^[A-Za-zÁÉÍÓÚáéíóúÑñÜü ]+$" ErrorMessage="Nombres no válidos." ForeColor="Red" /></p>
    <p>Apellidos<br /><asp:TextBox ID="txtApellidos" runat="server" MaxLength="150" />
        <asp:RequiredFieldValidator ID="vtxtApellidos" runat="server" ControlToValidate="txtApellidos" ErrorMessage="Ingrese los apellidos." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtApellidos" runat="server" ControlToValidate="txtApellidos" ValidationExpression="^[A-Za-zÁÉÍÓÚáéíóúÑñÜü ]+$" ErrorMessage="Apellidos no válidos." ForeColor="Red" /></p>
    <p>Correo<br /><asp:TextBox ID="txtCorreo" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtCorreo" runat="server" ControlToValidate="txtCorreo" ErrorMessage="Ingrese el correo." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtCorreo" runat="server" ControlToValidate="txtCorreo" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Correo no válido." ForeColor="Red" /></p>
    <p>Celular<br /><asp:TextBox ID="txtCelular" runat="server" MaxLength="10" />
        <asp:RequiredFieldValidator ID="vtxtCelular" runat="server" ControlToValidate="txtCelular" ErrorMessage="Ingrese el celular." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtCelular" runat="server" ControlToValidate="txtCelular" ValidationExpression="^[0-9]{10}$" ErrorMessage="Celular no válido." ForeColor="Red" /></p>
    <p>Foto (.png, .jpg, .jpeg; hasta 5 MB)<br /><asp:FileUpload ID="flSubirArchivo" runat="server" /></p>
    <p>Usuario<br /><asp:TextBox ID="txtUser" runat="server" MaxLength="100" />
        <asp:RequiredFieldValidator ID="vtxtUser" runat="server" ControlToValidate="txtUser" ErrorMessage="Ingrese el usuario." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtUser" runat="server" ControlToValidate="txtUser" ValidationExpression="^[A-Za-z0-9._-]+$" ErrorMessage="Usuario no válido." ForeColor="Red" /></p>
    <p>Contraseña<br /><asp:TextBox ID="txtPassword" runat="server" />
        <asp:CheckBox ID="chkPassword" runat="server" Text="Cambiar la contraseña" />
        <asp:CheckBox ID="chkGeneraPass" runat="server" Text="Generar contraseña" onclick="GenerarClave(this);" />
        <asp:Label ID="lblAutoPass" runat="server" /></p>
    <p><asp:CheckBox ID="chkCambioPass" runat="server" Text="Debe cambiar la contraseña al ingresar" /><br />
        <asp:CheckBox ID="chkEnviarPass" runat="server" Text="Enviar la contraseña por correo" /></p>
    <p>Perfil<br /><asp:DropDownList ID="cboPerfil" runat="server" />
        <asp:RequiredFieldValidator ID="vcboPerfil" runat="server" ControlToValidate="cboPerfil" InitialValue="0" ErrorMessage="Seleccione el perfil." ForeColor="Red" /></p>
    <p>Compañía<br /><asp:DropDownList ID="cboCompania" runat="server" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
    <script>
        // Fills the password box with a random 8-character password and shows it.
        function GenerarClave(chk) {
            if (!chk.checked) return;
            var letras = 'ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789', clave = '';
            for (var i = 0; i < 8; i++) clave += letras.charAt(Math.floor(Math.random() * letras.length));
            $('#<%= txtPassword.ClientID %>').val(clave);
            $('#<%= lblAutoPass.ClientID %>').text(clave);
        }
    </script>
</asp:Content>
