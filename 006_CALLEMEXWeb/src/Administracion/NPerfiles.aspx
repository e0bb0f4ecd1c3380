<%@ Page Title="Perfil" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NPerfiles.aspx.cs" Inherits="CALLEMEX.Web.Administracion.NPerfiles" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Perfil</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" Visible="false" />
    <p>Nombre<br /><asp:TextBox ID="txtNombre" runat="server" MaxLength="100" />
        <asp:RequiredFieldValidator ID="vtxtnombre" runat="server" ControlToValidate="txtNombre" ErrorMessage="Ingrese el nombre." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtNombre" runat="server" ControlToValidate="txtNombre" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü ._-]+$" ErrorMessage="Nombre no válido." ForeColor="Red" /></p>
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:()_-]+$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <p>Roles<br /><asp:CheckBoxList ID="chkRoles" runat="server" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
