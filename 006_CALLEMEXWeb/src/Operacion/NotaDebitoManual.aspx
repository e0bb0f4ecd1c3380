<%@ Page Title="Nota de débito" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NotaDebitoManual.aspx.cs" Inherits="CALLEMEX.Web.Operacion.NotaDebitoManual" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <script src="/Scripts/operacion.js"></script>
    <h2>Nota de débito</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click" CausesValidation="false">Nueva nota de débito</asp:LinkButton>
    <p>Fecha de emisión (aaaa-mm-dd)<br /><asp:TextBox ID="txtFechaDesde" runat="server" ClientIDMode="Static" />
        <asp:RequiredFieldValidator ID="vtxtFechaDesde" runat="server" ControlToValidate="txtFechaDesde" ErrorMessage="Ingrese la fecha de emisión." ForeColor="Red" /></p>
    <h3>Compañía</h3>
    <p>Nombre <asp:TextBox ID="txtNombreCia" runat="server" ClientIDMode="Static" />
        Razón social <asp:TextBox ID="txtRazonSocialCia" runat="server" ClientIDMode="Static" />
        RUC <asp:TextBox ID="txtRuc" runat="server" ClientIDMode="Static" />
        <input type="button" value="Buscar" onclick="BuscarCompania()" /></p>
    <div id="lstCompania"></div>
    <p>Establecimiento <select id="cboEstablecimiento"></select></p>
    <h3>Cliente</h3>
    <p>Razón social <asp:TextBox ID="txtRazonSocialCli" runat="server" ClientIDMode="Static" />
        Documento <asp:TextBox ID="txtDocumentoCli" runat="server" ClientIDMode="Static" />
        <input type="button" value="Buscar" onclick="BuscarCliente()" /></p>
    <div id="lstCliente"></div>
    <h3>Comprobante modificado</h3>
    <p>Tipo <asp:DropDownList ID="cboComprobanteModi" runat="server" ClientIDMode="Static" />
        Número (001-001-000000001) <asp:TextBox ID="txtComprobante" runat="server" ClientIDMode="Static" />
        Fecha de emisión (aaaa-mm-dd) <asp:TextBox ID="txtFechaEmisionModi" runat="server" ClientIDMode="Static" /></p>
    <h3>Motivos</h3>
    <table id="tblDetalle" border="1" cellpadding="4">
        <thead><tr><th>Razón</th><th>Valor</th><th></th></tr></thead>
        <tbody></tbody>
    </table>
    <input type="button" value="Agregar motivo" onclick="AgregarMotivo()" />
    <p>IVA <select id="cboIva" onchange="Totalizar()"><option value="4" data-tarifa="15">15%</option><option value="5" data-tarifa="5">5%</option><option value="0" data-tarifa="0">0%</option></select>
        &nbsp; Subtotal <span id="lblSubtotal">0.00</span> &nbsp; IVA <span id="lblIva">0.00</span> &nbsp; Total <b id="lblTotal">0.00</b></p>
    <h3>Información adicional</h3>
    <table id="tblAdicional"></table>
    <input type="button" value="Agregar campo" onclick="AgregarAdicional()" />
    <p><input type="button" value="Guardar" onclick="CrearNotaDebito()" /></p>
    <script>
        function AgregarMotivo() {
            var fila = $('<tr><td><input class="razon" size="50" /></td><td><input class="valor" size="10" /></td><td><a href="#">Quitar</a></td></tr>');
            fila.find('a').click(function () { fila.remove(); Totalizar(); return false; });
            fila.find('input').change(Totalizar);
            $('#tblDetalle tbody').append(fila);
        }

        function Motivos() {
            return $('#tblDetalle tbody tr').map(function () {
                return { razon: $(this).find('.razon').val(), valor: Redondear(Numero($(this).find('.valor').val())) };
            }).get();
        }

        function Totalizar() {
            var t = { subtotal: 0, tarifa: Numero($('#cboIva option:selected').data('tarifa')) };
            $.each(Motivos(), function (i, m) { t.subtotal += m.valor; });
            t.iva = Redondear(t.subtotal * t.tarifa / 100);
            t.total = t.subtotal + t.iva;
            $('#lblSubtotal').text(Texto(t.subtotal));
            $('#lblIva').text(Texto(t.iva));
            $('#lblTotal').text(Texto(t.total));
            return t;
        }

        function CrearNotaDebito() {
            var motivos = Motivos(), t = Totalizar();
            if (!Verificar(Cabecera(true).concat([
                [$('#cboComprobanteModi').val() != '0', 'Seleccione el tipo del comprobante modificado.'],
                [/^\d{3}-\d{3}-\d{9}$/.test($('#txtComprobante').val()), 'El número del comprobante modificado debe tener la forma 001-001-000000001.'],
                [/^\d{4}-\d{2}-\d{2}$/.test($('#txtFechaEmisionModi').val()), 'Ingrese la fecha de emisión del comprobante modificado (aaaa-mm-dd).'],
                [motivos.length, 'Agregue al menos un motivo.'],
                [$.grep(motivos, function (m) { return !m.razon || m.valor <= 0; }).length == 0, 'Cada motivo debe tener una razón y un valor mayor que cero.']]))) return;
            PageMethods.CrearNotaDebito(String(Compania.IdCompania), Compania.Ruc, $('#cboEstablecimiento').val(), String(Cliente.IdCliente),
                $('#txtFechaDesde').val(), $('#cboComprobanteModi').val(), $('#txtComprobante').val(), $('#txtFechaEmisionModi').val(),
                Texto(t.subtotal), Texto(t.total), '2', $('#cboIva').val(), String(t.tarifa), Texto(t.subtotal), Texto(t.iva),
                JSON.stringify($.map(motivos, function (m) { return { RazonModificacion: m.razon, ValorModificacion: Texto(m.valor) }; })),
                Adicionales(), Guardado, Fallo);
        }
    </script>
</asp:Content>
