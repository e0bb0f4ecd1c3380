<%@ Page Title="Información" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Informacion.aspx.cs" Inherits="CALLEMEX.Web.Informacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Información del usuario</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Nombres<br /><asp:TextBox ID="txtNombres" runat="server" /></p>
    <p>Apellidos<br /><asp:TextBox ID="txtApellidos" runat="server" /></p>
    <p>Usuario<br /><asp:TextBox ID="txtUsuario" runat="server" /></p>
    <p>Cédula<br /><asp:TextBox ID="txtCedula" runat="server" /></p>
    <p>Compañía<br /><asp:TextBox ID="txtCompania" runat="server" /></p>
    <p>Perfil<br /><asp:TextBox ID="txtPerfil" runat="server" /></p>
    <p>Correo<br /><asp:TextBox ID="txtCorreo" runat="server" />
        <asp:RequiredFieldValidator ID="vtxtcorreo" runat="server" ControlToValidate="txtCorreo" ErrorMessage="Ingrese el correo." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtcorreo" runat="server" ControlToValidate="txtCorreo" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Correo no válido." ForeColor="Red" /></p>
    <p>Teléfono<br /><asp:TextBox ID="txtTelefono" runat="server" />
        <asp:RegularExpressionValidator ID="etxttelefono" runat="server" ControlToValidate="txtTelefono" ValidationExpression="^[0-9]{7,10}$" ErrorMessage="Teléfono no válido." ForeColor="Red" /></p>
    <p>Celular<br /><asp:TextBox ID="txtCelular" runat="server" />
        <asp:RegularExpressionValidator ID="etxtCelular" runat="server" ControlToValidate="txtCelular" ValidationExpression="^[0-9]{10}$" ErrorMessage="Celular no válido." ForeColor="Red" /></p>
</asp:Content>
