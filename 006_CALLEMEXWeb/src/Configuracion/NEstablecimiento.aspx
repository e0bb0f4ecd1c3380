<%@ Page Title="Establecimiento" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NEstablecimiento.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.NEstablecimiento" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Establecimiento</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Establecimiento<br /><asp:TextBox ID="txtEstablecimiento" runat="server" MaxLength="3" />
        <asp:RequiredFieldValidator ID="vtxtEstablecimiento" runat="server" ControlToValidate="txtEstablecimiento" ErrorMessage="Ingrese el establecimiento." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtEstablecimiento" runat="server" ControlToValidate="txtEstablecimiento" ValidationExpression="^[0-9]{3}$" ErrorMessage="El establecimiento tiene 3 dígitos." ForeColor="Red" /></p>
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:#%()_-]+$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
