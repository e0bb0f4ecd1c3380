<%@ Page Title="Impuesto" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NImpuesto.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.NImpuesto" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Impuesto</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Impuesto<br /><asp:TextBox ID="txtImpuesto" runat="server" MaxLength="100" />
        <asp:RequiredFieldValidator ID="vtxtImpuesto" runat="server" ControlToValidate="txtImpuesto" ErrorMessage="Ingrese el impuesto." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtImpuesto" runat="server" ControlToValidate="txtImpuesto" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,%()_-]+$" ErrorMessage="Impuesto no válido." ForeColor="Red" /></p>
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:%()_-]+$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
