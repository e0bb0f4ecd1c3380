<%@ Page Title="Forma de pago" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NFormaPago.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.NFormaPago" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Forma de pago</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Código<br /><asp:TextBox ID="txtCodigo" runat="server" MaxLength="2" />
        <asp:RequiredFieldValidator ID="vtxtCodigo" runat="server" ControlToValidate="txtCodigo" ErrorMessage="Ingrese el código." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtCodigo" runat="server" ControlToValidate="txtCodigo" ValidationExpression="^[0-9]{2}$" ErrorMessage="El código tiene 2 dígitos." ForeColor="Red" /></p>
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:%()_-]+$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
