<%@ Page Title="Cliente" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NCliente.aspx.cs" Inherits="CALLEMEX.Web.Administracion.NCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Cliente</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" Visible="false" />
    <p>Tipo de documento<br /><asp:DropDownList ID="cboTipoDocumento" runat="server" />
        <asp:RequiredFieldValidator ID="vcboTipoDocumento" runat="server" ControlToValidate="cboTipoDocumento" InitialValue="0" ErrorMessage="Seleccione el tipo de documento." ForeColor="Red" /></p>
    <p>Documento<br /><asp:TextBox ID="txtDocumento" runat="server" MaxLength="20" />
        <asp:RequiredFieldValidator ID="vtxtDocumento" runat="server" ControlToValidate="txtDocumento" ErrorMessage="Ingrese el documento." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDocumento" runat="server" ControlToValidate="txtDocumento" ValidationExpression="^[A-Za-z0-9]+$" ErrorMessage="Documento no válido." ForeColor="Red" /></p>
    <p>Razón social<br /><asp:TextBox ID="txtNombres" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtNombres" runat="server" ControlToValidate="txtNombres" ErrorMessage="Ingrese la razón social." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtNombres" runat="server" ControlToValidate="txtNombres" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,&()_-]+$" ErrorMessage="Razón social no válida." ForeColor="Red" /></p>
    <p>Dirección<br /><asp:TextBox ID="txtDireccion" runat="server" MaxLength="500" />
        <asp:RequiredFieldValidator ID="vtxtDireccion" runat="server" ControlToValidate="txtDireccion" ErrorMessage="Ingrese la dirección." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDireccion" runat="server" ControlToValidate="txtDireccion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:#/()_-]+$" ErrorMessage="Dirección no válida." ForeColor="Red" /></p>
    <p>Teléfono<br /><asp:TextBox ID="txtTelefono" runat="server" MaxLength="10" />
        <asp:RequiredFieldValidator ID="vtxtTelefono" runat="server" ControlToValidate="txtTelefono" ErrorMessage="Ingrese el teléfono." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtTelefono" runat="server" ControlToValidate="txtTelefono" ValidationExpression="^[0-9]{7,10}$" ErrorMessage="Teléfono no válido." ForeColor="Red" /></p>
    <p>Correo<br /><asp:TextBox ID="txtCorreo" runat="server" MaxLength="500" />
        <asp:RegularExpressionValidator ID="etxtCorreo" runat="server" ControlToValidate="txtCorreo" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Correo no válido." ForeColor="Red" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
