<%@ Page Title="Compañía" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NCompanias.aspx.cs" Inherits="CALLEMEX.Web.Administracion.NCompanias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Compañía</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" Visible="false" />
    <p>Nombre<br /><asp:TextBox ID="txtNombre" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtNombre" runat="server" ControlToValidate="txtNombre" ErrorMessage="Ingrese el nombre." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtNombre" runat="server" ControlToValidate="txtNombre" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,&()_-]+$" ErrorMessage="Nombre no válido." ForeColor="Red" /></p>
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="500" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:&()_-]+$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <p>Dirección<br /><asp:TextBox ID="txtDireccion" runat="server" MaxLength="500" />
        <asp:RequiredFieldValidator ID="vtxtDireccion" runat="server" ControlToValidate="txtDireccion" ErrorMessage="Ingrese la dirección." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDireccion" runat="server" ControlToValidate="txtDireccion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:#/()_-]+$" ErrorMessage="Dirección no válida." ForeColor="Red" /></p>
    <p>Responsable<br /><asp:TextBox ID="txtResponsable" runat="server" MaxLength="200" />
        <asp:RequiredFieldValidator ID="vtxtResponsable" runat="server" ControlToValidate="txtResponsable" ErrorMessage="Ingrese el responsable." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtResponsable" runat="server" ControlToValidate="txtResponsable" ValidationExpression="^[A-Za-zÁÉÍÓÚáéíóúÑñÜü .]+$" ErrorMessage="Responsable no válido." ForeColor="Red" /></p>
    <p>Provincia<br /><asp:DropDownList ID="cboProvincia" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboProvincia_SelectedIndexChanged" />
        <asp:RequiredFieldValidator ID="vcboProvincia" runat="server" ControlToValidate="cboProvincia" InitialValue="0" ErrorMessage="Seleccione la provincia." ForeColor="Red" /></p>
    <p>Cantón<br /><asp:DropDownList ID="cboCanton" runat="server" />
        <asp:RequiredFieldValidator ID="vcboCanton" runat="server" ControlToValidate="cboCanton" InitialValue="0" ErrorMessage="Seleccione el cantón." ForeColor="Red" /></p>
    <p>Teléfono 1<br /><asp:TextBox ID="txtTelefono1" runat="server" MaxLength="10" />
        <asp:RequiredFieldValidator ID="vtxtTelefono1" runat="server" ControlToValidate="txtTelefono1" ErrorMessage="Ingrese el teléfono." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtTelefono1" runat="server" ControlToValidate="txtTelefono1" ValidationExpression="^[0-9]{7,10}$" ErrorMessage="Teléfono no válido." ForeColor="Red" /></p>
    <p>Teléfono 2<br /><asp:TextBox ID="txtTelefono2" runat="server" MaxLength="10" />
        <asp:RegularExpressionValidator ID="etxtTelefono2" runat="server" ControlToValidate="txtTelefono2" ValidationExpression="^[0-9]{7,10}$" ErrorMessage="Teléfono no válido." ForeColor="Red" /></p>
    <p>Correo<br /><asp:TextBox ID="txtCorreo" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtCorreo" runat="server" ControlToValidate="txtCorreo" ErrorMessage="Ingrese el correo." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtCorreo" runat="server" ControlToValidate="txtCorreo" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Correo no válido." ForeColor="Red" /></p>
    <p>RUC<br /><asp:TextBox ID="txtRuc" runat="server" MaxLength="13" />
        <asp:RequiredFieldValidator ID="vtxtRuc" runat="server" ControlToValidate="txtRuc" ErrorMessage="Ingrese el RUC." ForeColor="Red" /></p>
    <p>Empresa<br /><asp:DropDownList ID="cboEmpresa" runat="server" />
        <asp:RequiredFieldValidator ID="vcboEmpresa" runat="server" ControlToValidate="cboEmpresa" InitialValue="0" ErrorMessage="Seleccione la empresa." ForeColor="Red" /></p>
    <p><asp:CheckBox ID="chkEsContribuyente" runat="server" Text="Contribuyente especial" /><br />
        <asp:CheckBox ID="chkEnviaCorreo" runat="server" Text="Envía correo" /></p>
    <p>Token<br /><asp:TextBox ID="txtToken" runat="server" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
