<%@ Page Title="Condición por tipo de comprobante" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NCondicionComprobante.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.NCondicionComprobante" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Condición por tipo de comprobante</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Condición<br /><asp:TextBox ID="txtCondicionTipoComprobante" runat="server" MaxLength="100" />
        <asp:RequiredFieldValidator ID="vtxtCondicionTipoComprobante" runat="server" ControlToValidate="txtCondicionTipoComprobante" ErrorMessage="Ingrese la condición." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtCondicionTipoComprobante" runat="server" ControlToValidate="txtCondicionTipoComprobante" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:%()_-]+$" ErrorMessage="Condición no válida." ForeColor="Red" /></p>
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:%()_-]+$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
