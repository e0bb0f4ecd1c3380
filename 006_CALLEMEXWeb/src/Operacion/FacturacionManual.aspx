<%@ Page Title="Factura" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="FacturacionManual.aspx.cs" Inherits="CALLEMEX.Web.Operacion.FacturacionManual" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <script src="/Scripts/operacion.js"></script>
    <h2>Factura</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click" CausesValidation="false">Nueva factura</asp:LinkButton>
    <p>Fecha de emisión (aaaa-mm-dd)<br /><asp:TextBox ID="txtFechaDesde" runat="server" ClientIDMode="Static" />
        <asp:RequiredFieldValidator ID="vtxtFechaDesde" runat="server" ControlToValidate="txtFechaDesde" ErrorMessage="Ingrese la fecha de emisión." ForeColor="Red" /></p>
    <p>Número<br /><asp:TextBox ID="txtFactura" runat="server" ReadOnly="true" Text="Se asigna al guardar" /></p>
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
    <h3>Detalle</h3>
    <p>Producto <select id="cboCampoProducto"><option value="descripcion">Descripción</option><option value="codigo">Código</option></select>
        <input id="txtProducto" /> <input type="button" value="Buscar" onclick="BuscarProducto(AgregarLinea)" /></p>
    <div id="lstProducto"></div>
    <table id="tblDetalle" border="1" cellpadding="4">
        <thead><tr><th>Código</th><th>Descripción</th><th>Cantidad</th><th>Precio unitario</th><th>Descuento</th><th>IVA</th><th>Subtotal</th><th></th></tr></thead>
        <tbody></tbody>
    </table>
    <p>Subtotal <span id="lblSubtotal">0.00</span> &nbsp; Descuento <span id="lblDescuento">0.00</span> &nbsp; IVA <span id="lblIva">0.00</span>
        &nbsp; Propina <input id="txtPropina" value="0.00" size="8" onchange="Totalizar()" /> &nbsp; Total <b id="lblTotal">0.00</b></p>
    <input type="button" value="Guardar" onclick="Facturar()" />
    <script>
        function AgregarLinea(p) {
            var fila = $('<tr/>').data('producto', p).appendTo('#tblDetalle tbody');
            fila.append($('<td/>').text(p.CodigoProducto), $('<td/>').text(p.Descripcion),
                $('<td/>').append($('<input class="cantidad" size="6" />').val(1)),
                $('<td/>').append($('<input class="precio" size="8" />').val(p.Precio)),
                $('<td/>').append($('<input class="descuento" size="8" />').val('0.00')),
                $('<td/>').text(p.Tarifa + '%'), $('<td class="subtotal"/>'),
                $('<td/>').append($('<a href="#">Quitar</a>').click(function () { fila.remove(); Totalizar(); return false; })));
            fila.find('input').change(Totalizar);
            Totalizar();
        }

        // Each line's total is quantity x price - discount; its VAT, at the product's rate, is rounded per line.
        function Lineas() {
            return $('#tblDetalle tbody tr').map(function () {
                var fila = $(this), p = fila.data('producto');
                var cantidad = Numero(fila.find('.cantidad').val()), descuento = Redondear(Numero(fila.find('.descuento').val()));
                var total = Redondear(cantidad * Numero(fila.find('.precio').val()) - descuento);
                fila.find('.subtotal').text(Texto(total));
                return { producto: p, cantidad: cantidad, descuento: descuento, total: total, iva: Redondear(total * p.Tarifa / 100) };
            }).get();
        }

        function Totalizar() {
            var t = { subtotal: 0, descuento: 0, iva: 0, propina: Redondear(Numero($('#txtPropina').val())) };
            $.each(Lineas(), function (i, l) { t.subtotal += l.total; t.descuento += l.descuento; t.iva += l.iva; });
            t.total = t.subtotal + t.iva + t.propina;
            $('#lblSubtotal').text(Texto(t.subtotal));
            $('#lblDescuento').text(Texto(t.descuento));
            $('#lblIva').text(Texto(t.iva));
            $('#lblTotal').text(Texto(t.total));
            return t;
        }

        function Facturar() {
            var lineas = Lineas(), t = Totalizar();
            if (!Verificar(Cabecera(true).concat([[lineas.length, 'Agregue al menos un producto.'],
                [$.grep(lineas, function (l) { return l.cantidad <= 0 || l.total < 0; }).length == 0, 'Cada línea debe tener una cantidad mayor que cero y un descuento no mayor que su valor.']]))) return;
            PageMethods.Facturar(String(Compania.IdCompania), Compania.Ruc, $('#cboEstablecimiento').val(), String(Cliente.IdCliente),
                $('#txtFechaDesde').val(), Texto(t.descuento), Texto(t.propina), Texto(t.subtotal), Texto(t.total),
                JSON.stringify($.map(lineas, function (l) {
                    return { IdProducto: l.producto.IdProducto, CodigoPrincipal: l.producto.CodigoProducto, Cantidad: String(l.cantidad),
                             Descuento: Texto(l.descuento), PrecioTotalSinImpuesto: Texto(l.total), Descripcion: l.producto.Descripcion };
                })), Guardado, Fallo);
        }
    </script>
</asp:Content>
