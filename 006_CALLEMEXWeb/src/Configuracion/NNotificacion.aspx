<%@ Page Title="Notificación" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NNotificaciones.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.NNotificaciones" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Notificación</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Título<br /><asp:TextBox ID="txtTitulo" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtTitulo" runat="server" ControlToValidate="txtTitulo" ErrorMessage="Ingrese el título." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtTitulo" runat="server" ControlToValidate="txtTitulo" ValidationExpression="^[^<>]{1,300}$" ErrorMessage="Título no válido." ForeColor="Red" /></p>
    <p>Mensaje<br /><asp:TextBox ID="txtMensaje" runat="server" TextMode="MultiLine" Rows="4" Columns="60" />
        <asp:RequiredFieldValidator ID="vtxtMensaje" runat="server" ControlToValidate="txtMensaje" ErrorMessage="Ingrese el mensaje." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtMensaje" runat="server" ControlToValidate="txtMensaje" ValidationExpression="^[^<>]+$" ErrorMessage="Mensaje no válido." ForeColor="Red" /></p>
    <p><asp:CheckBox ID="chkActivo" runat="server" Text="Activa" Checked="true" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
