<%@ Page Title="Inicio" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="CALLEMEX.Web.Main" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Tablero</h2>
    <asp:Timer ID="Timer1" runat="server" Interval="300000" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="Timer1" EventName="Tick" />
        </Triggers>
        <ContentTemplate>
            <table border="1" cellpadding="4">
                <tr><th></th><th>Emitidos</th><th>Recibidos</th></tr>
                <tr><td>Facturas</td><td><asp:Label ID="lblFactura" runat="server" Text="0" /></td><td><asp:Label ID="lblRecepcionFactura" runat="server" Text="0" /></td></tr>
                <tr><td>Notas de crédito</td><td><asp:Label ID="lblNotaCredito" runat="server" Text="0" /></td><td><asp:Label ID="lblRecepcionNotaCredito" runat="server" Text="0" /></td></tr>
                <tr><td>Notas de débito</td><td><asp:Label ID="lblNotaDebito" runat="server" Text="0" /></td><td><asp:Label ID="lblRecepcionNotaDebito" runat="server" Text="0" /></td></tr>
                <tr><td>Guías de remisión</td><td><asp:Label ID="lblGuiaRemision" runat="server" Text="0" /></td><td><asp:Label ID="lblRecepcionGuiaRemision" runat="server" Text="0" /></td></tr>
                <tr><td>Retenciones</td><td><asp:Label ID="lblRetenciones" runat="server" Text="0" /></td><td><asp:Label ID="lblRecepcionRetencion" runat="server" Text="0" /></td></tr>
                <tr><td>Liquidaciones de compras</td><td><asp:Label ID="lblLiquidacionCompras" runat="server" Text="0" /></td><td><asp:Label ID="lblRecepcionLiquidacionCompras" runat="server" Text="0" /></td></tr>
            </table>
            <p>Total ventas: <asp:Label ID="lblTotalVentas" runat="server" Text="0" /> &nbsp; Clientes: <asp:Label ID="lblTotalClientes" runat="server" Text="0" /></p>
            <h3>Estado de comprobantes</h3>
            <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay comprobantes.</asp:Panel>
            <asp:GridView ID="gvComprobanteDash" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="COMPROBANTE" HeaderText="Comprobante" />
                    <asp:BoundField DataField="PENDIENTE" HeaderText="Pendientes" />
                    <asp:BoundField DataField="DISTRIBUIDOS" HeaderText="Distribuidos" />
                    <asp:BoundField DataField="RECEPCIONADOS" HeaderText="Recepcionados" />
                    <asp:BoundField DataField="ERRONEOS" HeaderText="Erróneos" />
                    <asp:BoundField DataField="AUTORIZADOS" HeaderText="Autorizados" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <h3>Comprobantes</h3>
    <table id="tblComprobantes" border="1" cellpadding="4"></table>
    <script>
        // The page method returns a JSON string whose "values" is itself a JSON array string.
        $(function () {
            PageMethods.Comprobantes(function (result) {
                var rows = JSON.parse(JSON.parse(result).values);
                var table = $('#tblComprobantes');
                if (!rows.length) return;
                var names = Object.keys(rows[0]);
                table.append($('<tr/>').append($.map(names, function (n) { return $('<th/>').text(n); })));
                $.each(rows, function (i, row) {
                    table.append($('<tr/>').append($.map(names, function (n) { return $('<td/>').text(row[n]); })));
                });
            }, function (error) {
                $('#tblComprobantes').append($('<tr/>').append($('<td/>').text(error.get_message())));
            });
        });
    </script>
</asp:Content>
