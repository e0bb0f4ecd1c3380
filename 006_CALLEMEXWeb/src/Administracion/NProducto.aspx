<%@ Page Title="Producto" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NProducto.aspx.cs" Inherits="CALLEMEX.Web.Administracion.NProducto" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Producto</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" Visible="false" />
    <p>Código<br /><asp:TextBox ID="txtCodigo" runat="server" MaxLength="25" />
        <asp:RequiredFieldValidator ID="vtxtCodigo" runat="server" ControlToValidate="txtCodigo" ErrorMessage="Ingrese el código." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtCodigo" runat="server" ControlToValidate="txtCodigo" ValidationExpression="^[A-Za-z0-9._-]+$" ErrorMessage="Código no válido." ForeColor="Red" /></p>
    <p>Código auxiliar<br /><asp:TextBox ID="txtCodigoAuxiliar" runat="server" MaxLength="25" />
        <asp:RegularExpressionValidator ID="etxtCodigoAuxiliar" runat="server" ControlToValidate="txtCodigoAuxiliar" ValidationExpression="^[A-Za-z0-9._-]+$" ErrorMessage="Código auxiliar no válido." ForeColor="Red" /></p>
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:%&/()_-]+$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <p>Precio<br /><asp:TextBox ID="txtPrecio" runat="server" />
        <asp:RequiredFieldValidator ID="vtxtPrecio" runat="server" ControlToValidate="txtPrecio" ErrorMessage="Ingrese el precio." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtPrecio" runat="server" ControlToValidate="txtPrecio" ValidationExpression="^[0-9]+(\.[0-9]{1,6})?$" ErrorMessage="Precio no válido." ForeColor="Red" /></p>
    <p>Costo<br /><asp:TextBox ID="txtCosto" runat="server" />
        <asp:RequiredFieldValidator ID="vtxtCosto" runat="server" ControlToValidate="txtCosto" ErrorMessage="Ingrese el costo." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtCosto" runat="server" ControlToValidate="txtCosto" ValidationExpression="^[0-9]+(\.[0-9]{1,6})?$" ErrorMessage="Costo no válido." ForeColor="Red" /></p>
    <p>Tipo de producto<br /><asp:DropDownList ID="cboTipoProducto" runat="server" />
        <asp:RequiredFieldValidator ID="vcboTipoProducto" runat="server" ControlToValidate="cboTipoProducto" InitialValue="0" ErrorMessage="Seleccione el tipo de producto." ForeColor="Red" /></p>
    <p>IVA (%)<br /><asp:DropDownList ID="cboIva" runat="server" />
        <asp:RequiredFieldValidator ID="vcboIva" runat="server" ControlToValidate="cboIva" InitialValue="0" ErrorMessage="Seleccione el IVA." ForeColor="Red" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
