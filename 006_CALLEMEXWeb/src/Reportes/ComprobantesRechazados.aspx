<%@ Page Title="Comprobantes rechazados" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="ComprobantesRechazados.aspx.cs" Inherits="CALLEMEX.Web.Reportes.ComprobantesRechazados" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Comprobantes rechazados</h2>
    <p>Desde (aaaa-mm-dd) <asp:TextBox ID="txtFechaDesde" runat="server" />
        Hasta <asp:TextBox ID="txtFechaHasta" runat="server" />
        <asp:Button ID="btnBuscar" runat="server" Text="Buscar" OnClick="btnBuscar_Click" /></p>
    <asp:GridView ID="gvComprobantes" runat="server" AutoGenerateColumns="false" OnRowCommand="gvComprobantes_RowCommand" EmptyDataText="No hay comprobantes rechazados.">
        <Columns>
            <asp:BoundField DataField="Fecha" HeaderText="Fecha" DataFormatString="{0:yyyy-MM-dd}" />
            <asp:BoundField DataField="TipoComprobante" HeaderText="Tipo" />
            <asp:BoundField DataField="NumeroComprobante" HeaderText="Número" />
            <asp:BoundField DataField="Identificacion" HeaderText="RUC emisor" />
            <asp:BoundField DataField="RazonSocial" HeaderText="Emisor" />
            <asp:BoundField DataField="ValorTotal" HeaderText="Total" />
            <asp:HyperLinkField DataNavigateUrlFields="TokenComprobante" DataNavigateUrlFormatString="~/Reportes/VisorComprobante.aspx?Tipo=3&amp;Token={0}" Text="PDF" Target="_blank" HeaderText="RIDE" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lkRestaurar" runat="server" CommandName="Restaurar" CommandArgument='<%# Eval("TokenComprobante") %>'>Restaurar</asp:LinkButton>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
