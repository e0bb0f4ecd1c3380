<%@ Page Title="Nota de crédito" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NotaCreditoManual.aspx.cs" Inherits="CALLEMEX.Web.Operacion.NotaCreditoManual" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <script src="/Scripts/operacion.js"></script>
    <h2>Nota de crédito</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click" CausesValidation="false">Nueva nota de crédito</asp:LinkButton>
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
    <p>Motivo <input id="txtMotivo" size="60" /></p>
    <h3>Detalle</h3>
    <p>Producto <select id="cboCampoProducto"><option value="descripcion">Descripción</option><option value="codigo">Código</option></select>
        <input id="txtProducto" /> <input type="button" value="Buscar" onclick="BuscarProducto(AgregarLinea)" /></p>
    <div id="lstProducto"></div>
    <table id="tblDetalle" border="1" cellpadding="4">
        <thead><tr><th>Código</th><th>Descripción</th><th>Cantidad</th><th>Precio unitario</th><th>IVA</th><th>Subtotal</th><th></th></tr></thead>
        <tbody></tbody>
    </table>
    <p>Subtotal <span id="lblSubtotal">0.00</span> &nbsp; IVA <span id="lblIva">0.00</span> &nbsp; Total <b id="lblTotal">0.00</b></p>
    <h3>Información adicional</h3>
    <table id="tblAdicional"></table>
    <input type="button" value="Agregar campo" onclick="AgregarAdicional()" />
    <p><input type="button" value="Guardar" onclick="CrearNotaCredito()" /></p>
    <script>
        function AgregarLinea(p) {
            var fila = $('<tr/>').data('producto', p).appendTo('#tblDetalle tbody');
            fila.append($('<td/>').text(p.CodigoProducto), $('<td/>').text(p.Descripcion),
                $('<td/>').append($('<input class="cantidad" size="6" />').val(1)),
                $('<td/>').append($('<input class="precio" size="8" />').val(p.Precio)),
                $('<td/>').text(p.Tarifa + '%'), $('<td class="subtotal"/>'),
                $('<td/>').append($('<a href="#">Quitar</a>').click(function () { fila.remove(); Totalizar(); return false; })));
            fila.find('input').change(Totalizar);
            Totalizar();
        }

        function Lineas() {
            return $('#tblDetalle tbody tr').map(function () {
                var fila = $(this), p = fila.data('producto');
                var cantidad = Numero(fila.find('.cantidad').val()), total = Redondear(cantidad * Numero(fila.find('.precio').val()));
                fila.find('.subtotal').text(Texto(total));
                return { producto: p, cantidad: cantidad, total: total, iva: Redondear(total * p.Tarifa / 100) };
            }).get();
        }

        function Totalizar() {
            var t = { subtotal: 0, iva: 0 };
            $.each(Lineas(), function (i, l) { t.subtotal += l.total; t.iva += l.iva; });
            t.total = t.subtotal + t.iva;
            $('#lblSubtotal').text(Texto(t.subtotal));
            $('#lblIva').text(Texto(t.iva));
            $('#lblTotal').text(Texto(t.total));
            return t;
        }

        // The note carries one tax, so all its products must have the same VAT rate.
        function CrearNotaCredito() {
            var lineas = Lineas(), t = Totalizar();
            if (!Verificar(Cabecera(true).concat([
                [$('#cboComprobanteModi').val() != '0', 'Seleccione el tipo del comprobante modificado.'],
                [/^\d{3}-\d{3}-\d{9}$/.test($('#txtComprobante').val()), 'El número del comprobante modificado debe tener la forma 001-001-000000001.'],
                [/^\d{4}-\d{2}-\d{2}$/.test($('#txtFechaEmisionModi').val()), 'Ingrese la fecha de emisión del comprobante modificado (aaaa-mm-dd).'],
                [$('#txtMotivo').val(), 'Ingrese el motivo.'],
                [lineas.length, 'Agregue al menos un producto.'],
                [$.grep(lineas, function (l) { return l.cantidad <= 0; }).length == 0, 'La cantidad de cada línea debe ser mayor que cero.'],
                [$.grep(lineas, function (l) { return l.producto.CodigoPorcentaje != lineas[0].producto.CodigoPorcentaje; }).length == 0,
                 'Todos los productos de la nota deben tener la misma tarifa de IVA.']]))) return;
            PageMethods.CrearNotaCredito(String(Compania.IdCompania), Compania.Ruc, $('#cboEstablecimiento').val(), String(Cliente.IdCliente),
                $('#txtFechaDesde').val(), $('#cboComprobanteModi').val(), $('#txtComprobante').val(), $('#txtFechaEmisionModi').val(),
                $('#txtMotivo').val(), Texto(t.subtotal), Texto(t.total), '2', String(lineas[0].producto.CodigoPorcentaje),
                Texto(t.subtotal), Texto(t.iva),
                JSON.stringify($.map(lineas, function (l) {
                    return { IdProducto: l.producto.IdProducto, CodigoPrincipal: l.producto.CodigoProducto, Cantidad: String(l.cantidad),
                             PrecioTotalSinImpuesto: Texto(l.total), Descripcion: l.producto.Descripcion };
                })), Adicionales(), Guardado, Fallo);
        }
    </script>
</asp:Content>
