<%@ Page Title="Condiciones de recepción" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NCompaniaTipoComprobante.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.NCompaniaTipoComprobante" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Condiciones de recepción por tipo de comprobante</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <asp:TreeView ID="TreeView1" runat="server" ShowCheckBoxes="Leaf" />
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
