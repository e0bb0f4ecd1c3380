<%@ Page Title="Banner" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NTopBanner.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.NTopBanner" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Banner</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[^<>]{1,300}$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <p>HTML<br /><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
        <asp:RequiredFieldValidator ID="vtxtHtml" runat="server" ControlToValidate="txtHtml" ErrorMessage="Ingrese el HTML." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtHtml" runat="server" ControlToValidate="txtHtml" ValidationExpression="^[\s\S]+$" ErrorMessage="HTML no válido." ForeColor="Red" /></p>
    <p>Retraso (segundos)<br /><asp:TextBox ID="txtRetraso" runat="server" MaxLength="6" />
        <asp:RequiredFieldValidator ID="vtxtRetraso" runat="server" ControlToValidate="txtRetraso" ErrorMessage="Ingrese el retraso." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtRetraso" runat="server" ControlToValidate="txtRetraso" ValidationExpression="^[0-9]{1,6}$" ErrorMessage="El retraso es un número entero." ForeColor="Red" /></p>
    <p><asp:CheckBox ID="chkActivo" runat="server" Text="Activo" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
