<%@ Page Title="Comprobantes recibidos" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="RptRecepcion.aspx.cs" Inherits="CALLEMEX.Web.Reportes.RptRecepcion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <link rel="stylesheet" href="/node_modules/datatables.net-dt/css/dataTables.dataTables.min.css" />
    <script src="/node_modules/datatables.net/js/dataTables.min.js"></script>
    <script src="/Scripts/reportes.js"></script>
    <h2>Comprobantes recibidos</h2>
    <p>Desde (aaaa-mm-dd) <asp:TextBox ID="txtFechaDesde" runat="server" ClientIDMode="Static" />
        Hasta <asp:TextBox ID="txtFechaHasta" runat="server" ClientIDMode="Static" />
        Tipo <asp:DropDownList ID="cboTipoComprobante" runat="server" ClientIDMode="Static" />
        Buscar <asp:TextBox ID="txtBuscar" runat="server" ClientIDMode="Static" />
        <input type="button" id="btnBuscar" value="Buscar" />
        <asp:Button ID="btnExcel" runat="server" Text="Exportar a Excel" OnClick="btnExcel_Click" /></p>
    <div style="display: flow-root"><table id="tblComprobantes" class="display"></table></div>
    <script>$(function () { Grilla(3); });</script>
</asp:Content>
