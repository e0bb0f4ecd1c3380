<%@ Page Title="Retención" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="RetencionManual.aspx.cs" Inherits="CALLEMEX.Web.Operacion.RetencionManual" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <script src="/Scripts/operacion.js"></script>
    <h2>Comprobante de retención</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click" CausesValidation="false">Nueva retención</asp:LinkButton>
    <p>Fecha de emisión (aaaa-mm-dd)<br /><asp:TextBox ID="txtFechaDesde" runat="server" ClientIDMode="Static" />
        <asp:RequiredFieldValidator ID="vtxtFechaDesde" runat="server" ControlToValidate="txtFechaDesde" ErrorMessage="Ingrese la fecha de emisión." ForeColor="Red" /></p>
    <p>Período fiscal (mm/aaaa)<br /><input id="txtPeriodoFiscal" /></p>
    <h3>Compañía</h3>
    <p>Nombre <asp:TextBox ID="txtNombreCia" runat="server" ClientIDMode="Static" />
        Razón social <asp:TextBox ID="txtRazonSocialCia" runat="server" ClientIDMode="Static" />
        RUC <asp:TextBox ID="txtRuc" runat="server" ClientIDMode="Static" />
        <input type="button" value="Buscar" onclick="BuscarCompania()" /></p>
    <div id="lstCompania"></div>
    <p>Establecimiento <select id="cboEstablecimiento"></select></p>
    <h3>Sujeto retenido</h3>
    <p>Razón social <asp:TextBox ID="txtRazonSocialCli" runat="server" ClientIDMode="Static" />
        Documento <asp:TextBox ID="txtDocumentoCli" runat="server" ClientIDMode="Static" />
        <input type="button" value="Buscar" onclick="BuscarCliente()" /></p>
    <div id="lstCliente"></div>
    <h3>Impuestos retenidos</h3>
    <table id="tblDetalle" border="1" cellpadding="4">
        <thead><tr><th>Impuesto</th><th>Comprobante</th><th>Número (001-001-000000001)</th><th>Fecha (aaaa-mm-dd)</th><th>Base imponible</th><th>Porcentaje</th><th>Valor retenido</th><th></th></tr></thead>
        <tbody></tbody>
    </table>
    <input type="button" value="Agregar impuesto" onclick="AgregarImpuesto()" />
    <p>Total retenido <b id="lblTotal">0.00</b></p>
    <h3>Información adicional</h3>
    <table id="tblAdicional"></table>
    <input type="button" value="Agregar campo" onclick="AgregarAdicional()" />
    <p><input type="button" value="Guardar" onclick="CrearRetencion()" /></p>
    <script>
        // Percentages by SRI tax code: 1 renta, 2 IVA.
        var Porcentajes = { 1: [1, 1.75, 2, 2.75, 8, 10, 0], 2: [10, 20, 30, 50, 70, 100] };

        $(function () {
            var fecha = $('#txtFechaDesde').val();
            $('#txtPeriodoFiscal').val(fecha.substr(5, 2) + '/' + fecha.substr(0, 4));
        });

        function AgregarImpuesto() {
            var fila = $('<tr><td><select class="impuesto"><option value="1">Renta</option><option value="2">IVA</option></select></td>' +
                '<td><select class="tipo"><option value="01">Factura</option><option value="03">Liquidación de compras</option></select></td>' +
                '<td><input class="comprobante" size="18" /></td><td><input class="fecha" size="10" /></td>' +
                '<td><input class="base" size="10" /></td><td><select class="porcentaje"></select></td><td class="valor"></td><td><a href="#">Quitar</a></td></tr>');
            fila.find('.fecha').val($('#txtFechaDesde').val());
            fila.find('.impuesto').change(function () {
                fila.find('.porcentaje').empty().append($.map(Porcentajes[$(this).val()], function (p) { return $('<option/>').val(p).text(p + '%'); }));
                Totalizar();
            }).change();
            fila.find('a').click(function () { fila.remove(); Totalizar(); return false; });
            fila.find('input, .porcentaje').change(Totalizar);
            $('#tblDetalle tbody').append(fila);
        }

        function Impuestos() {
            return $('#tblDetalle tbody tr').map(function () {
                var fila = $(this), base = Redondear(Numero(fila.find('.base').val())), porcentaje = Numero(fila.find('.porcentaje').val());
                var valor = Redondear(base * porcentaje / 100);
                fila.find('.valor').text(Texto(valor));
                return { TipoImpuesto: fila.find('.impuesto').val(), Comprobante: fila.find('.comprobante').val(), TipoComprobante: fila.find('.tipo').val(),
                         FechaEmisionComprobante: fila.find('.fecha').val(), BaseImponible: Texto(base), PorcentajeRetener: String(porcentaje), ValorRetenido: Texto(valor) };
            }).get();
        }

        function Totalizar() {
            var total = 0;
            $.each(Impuestos(), function (i, l) { total += Numero(l.ValorRetenido); });
            $('#lblTotal').text(Texto(total));
        }

        function CrearRetencion() {
            var impuestos = Impuestos();
            if (!Verificar(Cabecera(true).concat([
                [/^\d{2}\/\d{4}$/.test($('#txtPeriodoFiscal').val()), 'El período fiscal debe tener la forma mm/aaaa.'],
                [impuestos.length, 'Agregue al menos un impuesto retenido.'],
                [$.grep(impuestos, function (l) { return !/^\d{3}-\d{3}-\d{9}$/.test(l.Comprobante); }).length == 0, 'El número de cada comprobante debe tener la forma 001-001-000000001.'],
                [$.grep(impuestos, function (l) { return !/^\d{4}-\d{2}-\d{2}$/.test(l.FechaEmisionComprobante); }).length == 0, 'La fecha de cada comprobante debe tener la forma aaaa-mm-dd.'],
                [$.grep(impuestos, function (l) { return Numero(l.BaseImponible) <= 0; }).length == 0, 'La base imponible de cada impuesto debe ser mayor que cero.']]))) return;
            PageMethods.CrearRetencion(String(Compania.IdCompania), Compania.Ruc, $('#cboEstablecimiento').val(), String(Cliente.IdCliente),
                $('#txtFechaDesde').val(), $('#txtPeriodoFiscal').val(), JSON.stringify(impuestos), Adicionales(), Guardado, Fallo);
        }
    </script>
</asp:Content>
