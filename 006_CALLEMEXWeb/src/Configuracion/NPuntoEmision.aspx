<%@ Page Title="Punto de emisión" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NPuntoEmision.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.NPuntoEmision" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Punto de emisión</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Punto de emisión<br /><asp:TextBox ID="txtPuntoEmision" runat="server" MaxLength="3" />
        <asp:RequiredFieldValidator ID="vtxtPuntoEmision" runat="server" ControlToValidate="txtPuntoEmision" ErrorMessage="Ingrese el punto de emisión." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtPuntoEmision" runat="server" ControlToValidate="txtPuntoEmision" ValidationExpression="^[0-9]{3}$" ErrorMessage="El punto de emisión tiene 3 dígitos." ForeColor="Red" /></p>
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:#%()_-]+$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
