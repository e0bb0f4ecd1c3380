<%@ Page Title="Guía de remisión general" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="GuiaRemisionGeneral.aspx.cs" Inherits="CALLEMEX.Web.Operacion.GuiaRemisionGeneral" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <script src="/Scripts/operacion.js"></script>
    <h2>Guía de remisión general</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click" CausesValidation="false">Nueva guía de remisión</asp:LinkButton>
    <h3>Compañía</h3>
    <p>Nombre <asp:TextBox ID="txtNombreCia" runat="server" ClientIDMode="Static" />
        Razón social <asp:TextBox ID="txtRazonSocialCia" runat="server" ClientIDMode="Static" />
        RUC <asp:TextBox ID="txtRuc" runat="server" ClientIDMode="Static" />
        <input type="button" value="Buscar" onclick="BuscarCompania()" /></p>
    <div id="lstCompania"></div>
    <p>Establecimiento <select id="cboEstablecimiento"></select></p>
    <h3>Transporte</h3>
    <p>Transportista <asp:TextBox ID="txtRazonSocialTrans" runat="server" ClientIDMode="Static" />
        Identificación <asp:TextBox ID="txtDocumentoTrans" runat="server" ClientIDMode="Static" />
        <input type="button" value="Buscar" onclick="BuscarTransportista()" /></p>
    <div id="lstTransportista"></div>
    <p>Placa <asp:TextBox ID="txtPlaca" runat="server" ClientIDMode="Static" />
        Punto de partida <asp:TextBox ID="txtPuntoPartida" runat="server" ClientIDMode="Static" /></p>
    <p>Inicio del transporte (aaaa-mm-dd) <asp:TextBox ID="txtFechaDesde" runat="server" ClientIDMode="Static" />
        <asp:RequiredFieldValidator ID="vtxtFechaDesde" runat="server" ControlToValidate="txtFechaDesde" ErrorMessage="Ingrese la fecha de inicio." ForeColor="Red" />
        Fin del transporte (aaaa-mm-dd) <asp:TextBox ID="txtFechaHasta" runat="server" ClientIDMode="Static" />
        <asp:RequiredFieldValidator ID="vtxtFechaHasta" runat="server" ControlToValidate="txtFechaHasta" ErrorMessage="Ingrese la fecha de fin." ForeColor="Red" /></p>
    <h3>Destinatario</h3>
    <p>Identificación <asp:TextBox ID="txtIdentificacion" runat="server" ClientIDMode="Static" />
        Razón social <asp:TextBox ID="txtRazonSocialDest" runat="server" ClientIDMode="Static" /></p>
    <p>Dirección de destino <asp:TextBox ID="txtDestino" runat="server" ClientIDMode="Static" />
        Motivo del traslado <asp:TextBox ID="txtMotivo" runat="server" ClientIDMode="Static" />
        Ruta <asp:TextBox ID="txtRuta" runat="server" ClientIDMode="Static" /></p>
    <p>Documento aduanero <asp:TextBox ID="txtDocumentoAduanero" runat="server" ClientIDMode="Static" />
        Establecimiento de destino <asp:TextBox ID="txtCodigoEstablecimientoDestino" runat="server" ClientIDMode="Static" /></p>
    <p>Documento de sustento <asp:DropDownList ID="cboComprobante" runat="server" ClientIDMode="Static" />
        Número (001-001-000000001) <asp:TextBox ID="txtOrdenPedido" runat="server" ClientIDMode="Static" />
        Fecha de emisión (aaaa-mm-dd) <asp:TextBox ID="txtFechaEmision" runat="server" ClientIDMode="Static" />
        Autorización <asp:TextBox ID="txtNumeroAutorizacion" runat="server" ClientIDMode="Static" /></p>
    <h3>Detalle</h3>
    <p>Producto <select id="cboCampoProducto"><option value="descripcion">Descripción</option><option value="codigo">Código</option></select>
        <input id="txtProducto" /> <input type="button" value="Buscar" onclick="BuscarProducto(AgregarArticulo)" /></p>
    <div id="lstProducto"></div>
    <table id="tblDetalle" border="1" cellpadding="4">
        <thead><tr><th>Código</th><th>Descripción</th><th>Cantidad</th><th></th></tr></thead>
        <tbody></tbody>
    </table>
    <h3>Información adicional</h3>
    <table id="tblAdicional"></table>
    <input type="button" value="Agregar campo" onclick="AgregarAdicional()" />
    <p><input type="button" value="Guardar" onclick="Registrar()" /></p>
    <script>
        function Registrar() {
            var articulos = Articulos();
            if (!Verificar(Cabecera(false).concat([
                [$('#txtRazonSocialTrans').val() && $('#txtDocumentoTrans').val(), 'Seleccione el transportista.'],
                [$('#txtPlaca').val() && $('#txtPuntoPartida').val(), 'Ingrese la placa y el punto de partida.'],
                [$('#txtFechaHasta').val() >= $('#txtFechaDesde').val(), 'El fin del transporte no puede ser anterior a su inicio.'],
                [$('#txtIdentificacion').val() && $('#txtRazonSocialDest').val() && $('#txtDestino').val() && $('#txtMotivo').val(),
                 'Ingrese la identificación, la razón social, la dirección y el motivo del destinatario.'],
                [$('#cboComprobante').val() != '0' && /^\d{3}-\d{3}-\d{9}$/.test($('#txtOrdenPedido').val()) && /^\d{4}-\d{2}-\d{2}$/.test($('#txtFechaEmision').val()),
                 'Ingrese el tipo, el número (001-001-000000001) y la fecha (aaaa-mm-dd) del documento de sustento.'],
                [articulos.length, 'Agregue al menos un producto.'],
                [$.grep(articulos, function (a) { return Numero(a.Cantidad) <= 0; }).length == 0, 'La cantidad de cada línea debe ser mayor que cero.']]))) return;
            var destinatario = { RazonSocialDest: $('#txtRazonSocialDest').val(), Motivo: $('#txtMotivo').val(), Destino: $('#txtDestino').val(),
                Ruta: $('#txtRuta').val(), DocumentoAduanero: $('#txtDocumentoAduanero').val(), CodigoEstablecimientoDestino: $('#txtCodigoEstablecimientoDestino').val(),
                NumeroAutorizacion: $('#txtNumeroAutorizacion').val(), NumeroDocumentoSustento: $('#txtOrdenPedido').val(),
                IdentificacionDestinatario: $('#txtIdentificacion').val(), CodigoDocumentoSustento: $('#cboComprobante').val(),
                FechaEmsionDocumentoSustento: $('#txtFechaEmision').val() };
            PageMethods.Registrar(String(Compania.IdCompania), Compania.Ruc, $('#cboEstablecimiento').val(), Transportista ? Transportista.IdTransporte : 0,
                $('#txtRazonSocialTrans').val(), $('#txtDocumentoTrans').val(), $('#txtPlaca').val(), $('#txtPuntoPartida').val(),
                $('#txtFechaDesde').val(), $('#txtFechaHasta').val(), JSON.stringify(articulos), JSON.stringify([destinatario]), Adicionales(), '[]',
                Guardado, Fallo);
        }
    </script>
</asp:Content>
