<%@ Page Title="Liquidación de compras" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="LiquidacionComprasManual.aspx.cs" Inherits="CALLEMEX.Web.Operacion.LiquidacionComprasManual" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <script src="/Scripts/operacion.js"></script>
    <h2>Liquidación de compras</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click" CausesValidation="false">Nueva liquidación de compras</asp:LinkButton>
    <p>Fecha de emisión (aaaa-mm-dd)<br /><asp:TextBox ID="txtFechaDesde" runat="server" ClientIDMode="Static" />
        <asp:RequiredFieldValidator ID="vtxtFechaDesde" runat="server" ControlToValidate="txtFechaDesde" ErrorMessage="Ingrese la fecha de emisión." ForeColor="Red" /></p>
    <h3>Compañía</h3>
    <p>Nombre <asp:TextBox ID="txtNombreCia" runat="server" ClientIDMode="Static" />
        Razón social <asp:TextBox ID="txtRazonSocialCia" runat="server" ClientIDMode="Static" />
        RUC <asp:TextBox ID="txtRuc" runat="server" ClientIDMode="Static" />
        <input type="button" value="Buscar" onclick="BuscarCompania()" /></p>
    <div id="lstCompania"></div>
    <p>Establecimiento <select id="cboEstablecimiento"></select></p>
    <h3>Proveedor</h3>
    <p>Razón social <asp:TextBox ID="txtRazonSocialCli" runat="server" ClientIDMode="Static" />
        Documento <asp:TextBox ID="txtDocumentoCli" runat="server" ClientIDMode="Static" />
        <input type="button" value="Buscar" onclick="BuscarCliente()" /></p>
    <div id="lstCliente"></div>
    <p>Dirección <asp:TextBox ID="txtDireccionCli" runat="server" ClientIDMode="Static" ReadOnly="true" /></p>
    <h3>Detalle</h3>
    <table id="tblDetalle" border="1" cellpadding="4">
        <thead><tr><th>Código</th><th>Código auxiliar</th><th>Descripción</th><th>Cantidad</th><th>Precio unitario</th><th>Descuento</th><th>Subtotal</th><th></th></tr></thead>
        <tbody></tbody>
    </table>
    <input type="button" value="Agregar línea" onclick="AgregarLinea()" />
    <p>IVA <select id="cboIva" onchange="Totalizar()"><option data-tarifa="15">15%</option><option data-tarifa="5">5%</option><option data-tarifa="0">0%</option></select>
        &nbsp; Subtotal <span id="lblSubtotal">0.00</span> &nbsp; Descuento <span id="lblDescuento">0.00</span> &nbsp; IVA <span id="lblIva">0.00</span>
        &nbsp; Total <b id="lblTotal">0.00</b></p>
    <h3>Información adicional</h3>
    <table id="tblAdicional"></table>
    <input type="button" value="Agregar campo" onclick="AgregarAdicional()" />
    <p><input type="button" value="Guardar" onclick="CrearLiquidacionCompras()" /></p>
    <script>
        function AgregarLinea() {
            var fila = $('<tr><td><input class="codigo" size="10" /></td><td><input class="auxiliar" size="10" /></td><td><input class="descripcion" size="30" /></td>' +
                '<td><input class="cantidad" size="6" value="1" /></td><td><input class="precio" size="8" /></td><td><input class="descuento" size="8" value="0.00" /></td>' +
                '<td class="subtotal"></td><td><a href="#">Quitar</a></td></tr>');
            fila.find('a').click(function () { fila.remove(); Totalizar(); return false; });
            fila.find('input').change(Totalizar);
            $('#tblDetalle tbody').append(fila);
        }

        function Lineas() {
            return $('#tblDetalle tbody tr').map(function () {
                var fila = $(this), cantidad = Numero(fila.find('.cantidad').val()), precio = Numero(fila.find('.precio').val());
                var descuento = Redondear(Numero(fila.find('.descuento').val())), total = Redondear(cantidad * precio - descuento);
                fila.find('.subtotal').text(Texto(total));
                return { CodigoPrincipal: fila.find('.codigo').val(), CodigoAuxiliar: fila.find('.auxiliar').val(), Descripcion: fila.find('.descripcion').val(),
                         Cantidad: String(cantidad), PrecioUnitario: String(precio), Descuento: Texto(descuento), PrecioTotalSinImpuesto: Texto(total) };
            }).get();
        }

        // One VAT rate for the whole settlement, on each line's total.
        function Totalizar() {
            var t = { subtotal: 0, descuento: 0, iva: 0 }, tarifa = Numero($('#cboIva option:selected').data('tarifa'));
            $.each(Lineas(), function (i, l) {
                t.subtotal += Numero(l.PrecioTotalSinImpuesto); t.descuento += Numero(l.Descuento);
                t.iva += Redondear(Numero(l.PrecioTotalSinImpuesto) * tarifa / 100);
            });
            t.total = t.subtotal + t.iva;
            $('#lblSubtotal').text(Texto(t.subtotal));
            $('#lblDescuento').text(Texto(t.descuento));
            $('#lblIva').text(Texto(t.iva));
            $('#lblTotal').text(Texto(t.total));
            return t;
        }

        function CrearLiquidacionCompras() {
            var lineas = Lineas(), t = Totalizar();
            if (!Verificar(Cabecera(true).concat([[lineas.length, 'Agregue al menos una línea.'],
                [$.grep(lineas, function (l) { return !l.CodigoPrincipal || !l.Descripcion; }).length == 0, 'Cada línea debe tener código y descripción.'],
                [$.grep(lineas, function (l) { return Numero(l.Cantidad) <= 0 || Numero(l.PrecioUnitario) <= 0 || Numero(l.PrecioTotalSinImpuesto) < 0; }).length == 0,
                 'Cada línea debe tener cantidad y precio mayores que cero y un descuento no mayor que su valor.']]))) return;
            PageMethods.CrearLiquidacionCompras(String(Compania.IdCompania), Compania.Ruc, $('#cboEstablecimiento').val(), String(Cliente.IdCliente),
                $('#txtFechaDesde').val(), Texto(t.descuento), Texto(t.subtotal), Texto(t.total), '0.00', '0.00',
                JSON.stringify(lineas), Adicionales(), Guardado, Fallo);
        }
    </script>
</asp:Content>
