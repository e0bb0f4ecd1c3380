<%@ Page Title="Cambio de contraseña" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="CambiarPassword.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.CambiarPassword" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Cambio de contraseña</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Contraseña actual<br /><asp:TextBox ID="txtPasswordActual" runat="server" TextMode="Password" MaxLength="50" />
        <asp:RequiredFieldValidator ID="vtxtPasswordActual" runat="server" ControlToValidate="txtPasswordActual" ErrorMessage="Ingrese la contraseña actual." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtPasswordActual" runat="server" ControlToValidate="txtPasswordActual" ValidationExpression="^.{4,50}$" ErrorMessage="La contraseña debe tener entre 4 y 50 caracteres." ForeColor="Red" /></p>
    <p>Contraseña nueva<br /><asp:TextBox ID="txtPasswordNueva" runat="server" TextMode="Password" MaxLength="50" />
        <asp:RequiredFieldValidator ID="vtxtPasswordNueva" runat="server" ControlToValidate="txtPasswordNueva" ErrorMessage="Ingrese la contraseña nueva." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtPasswordNueva" runat="server" ControlToValidate="txtPasswordNueva" ValidationExpression="^.{4,50}$" ErrorMessage="La contraseña debe tener entre 4 y 50 caracteres." ForeColor="Red" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
</asp:Content>
