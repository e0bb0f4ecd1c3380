// Client script shared by the manual voucher pages (Operacion/*.aspx): the look-ups through the page's
// page methods, whose answers are JSON strings, and the checks and lists the save methods take.

function Numero(valor) { var n = parseFloat(valor); return isNaN(n) ? 0 : n; }
function Redondear(valor) { return Math.round((valor + 1e-9) * 100) / 100; }
function Texto(valor) { return Redondear(valor).toFixed(2); }

function Fallo(error) { ModalMensajeNS(error.get_message()); }

// Calls page method metodo with args and hands the parsed answer to alTerminar.
function Consultar(metodo, args, alTerminar) {
    PageMethods[metodo].apply(PageMethods, args.concat([function (r) { alTerminar(JSON.parse(r)); }, Fallo]));
}

// Lists the rows found under destino; clicking one hands it to alElegir.
function Mostrar(destino, filas, texto, alElegir) {
    var lista = $(destino).empty();
    if (!filas.length) lista.text('No se encontraron resultados.');
    $.each(filas, function (i, fila) {
        $('<div/>').append($('<a href="#"/>').text(texto(fila)).click(function () {
            lista.empty();
            alElegir(fila);
            return false;
        })).appendTo(lista);
    });
}

// The company is searched by RUC, business name or name, whichever is typed; choosing it loads its
// active establishments into #cboEstablecimiento.
var Compania = null;
function BuscarCompania() {
    var campo = $('#txtRuc').val() ? 'ruc' : $('#txtRazonSocialCia').val() ? 'razonsocial' : 'nombre';
    var cadena = $(campo == 'ruc' ? '#txtRuc' : campo == 'razonsocial' ? '#txtRazonSocialCia' : '#txtNombreCia').val();
    Consultar('BuscarCompania', [cadena, campo], function (filas) {
        Mostrar('#lstCompania', filas, function (c) { return c.Ruc + ' - ' + c.RazonSocial; }, function (c) {
            Compania = c;
            $('#txtNombreCia').val(c.Nombre);
            $('#txtRazonSocialCia').val(c.RazonSocial);
            $('#txtRuc').val(c.Ruc);
            Consultar('BuscarEstablecimientos', [c.IdCompania], function (establecimientos) {
                var combo = $('#cboEstablecimiento').empty();
                $.each(establecimientos, function (i, e) {
                    if (e.Activo) combo.append($('<option/>').val(e.Establecimiento).text(e.Establecimiento + ' - ' + e.Descripcion));
                });
            });
        });
    });
}

// The client (buyer, withheld party or supplier) is searched by document or business name.
var Cliente = null;
function BuscarCliente() {
    var campo = $('#txtDocumentoCli').val() ? 'documento' : 'razonsocial';
    Consultar('BuscarCliente', [$(campo == 'documento' ? '#txtDocumentoCli' : '#txtRazonSocialCli').val(), campo], function (filas) {
        Mostrar('#lstCliente', filas, function (c) { return c.Documento + ' - ' + c.RazonSocial; }, function (c) {
            Cliente = c;
            $('#txtRazonSocialCli').val(c.RazonSocial);
            $('#txtDocumentoCli').val(c.Documento);
            $('#txtDireccionCli').val(c.Direccion);
        });
    });
}

// The carrier of a remission guide, by identification or business name.
var Transportista = null;
function BuscarTransportista() {
    var campo = $('#txtDocumentoTrans').val() ? 'documento' : 'razonsocial';
    Consultar('BuscarTransportista', [$(campo == 'documento' ? '#txtDocumentoTrans' : '#txtRazonSocialTrans').val(), campo], function (filas) {
        Mostrar('#lstTransportista', filas, function (t) { return t.IdentificacionTrans + ' - ' + t.RazonSocialTrans; }, function (t) {
            Transportista = t;
            $('#txtRazonSocialTrans').val(t.RazonSocialTrans);
            $('#txtDocumentoTrans').val(t.IdentificacionTrans);
        });
    });
}

// The chosen company's products, by description or code as #cboCampoProducto says.
function BuscarProducto(alElegir) {
    if (!Compania) { ModalMensajeNS('Seleccione la compañía.'); return; }
    Consultar('BuscarProducto', [$('#txtProducto').val(), $('#cboCampoProducto').val(), String(Compania.IdCompania)], function (filas) {
        Mostrar('#lstProducto', $.grep(filas, function (p) { return p.IdEstado == 1; }),
            function (p) { return p.CodigoProducto + ' - ' + p.Descripcion; }, alElegir);
    });
}

// The goods a remission guide carries: rows of #tblDetalle with their quantity.
function AgregarArticulo(p) {
    var fila = $('<tr/>').data('producto', p).appendTo('#tblDetalle tbody');
    fila.append($('<td/>').text(p.CodigoProducto), $('<td/>').text(p.Descripcion),
        $('<td/>').append($('<input class="cantidad" size="6" />').val(1)),
        $('<td/>').append($('<a href="#">Quitar</a>').click(function () { fila.remove(); return false; })));
}
function Articulos() {
    return $('#tblDetalle tbody tr').map(function () {
        var p = $(this).data('producto');
        return { IdProducto: p.IdProducto, CodigoPrincipal: p.CodigoProducto, Cantidad: String(Numero($(this).find('.cantidad').val())),
                 Descripcion: p.Descripcion, CodigoAuxiliar: p.CodigoAuxiliar || '' };
    }).get();
}

// Additional fields: rows of table #tblAdicional, sent as [{Nombre, Valor}].
function AgregarAdicional() {
    var fila = $('<tr><td><input class="nombre" /></td><td><input class="valor" /></td><td><a href="#">Quitar</a></td></tr>');
    fila.find('a').click(function () { fila.remove(); return false; });
    $('#tblAdicional').append(fila);
}
function Adicionales() {
    return JSON.stringify($('#tblAdicional tr').map(function () {
        var nombre = $(this).find('.nombre').val();
        return nombre ? { Nombre: nombre, Valor: $(this).find('.valor').val() } : null;
    }).get());
}

// The page's validators first, then each [condition, message]: shows the first message whose
// condition fails and tells whether all passed.
function Verificar(condiciones) {
    if (typeof Page_ClientValidate == 'function' && !Page_ClientValidate()) return false;
    for (var i = 0; i < condiciones.length; i++) {
        if (!condiciones[i][0]) { ModalMensajeNS(condiciones[i][1]); return false; }
    }
    return true;
}

// The checks every voucher needs: company, establishment and, when pedirCliente, the client.
function Cabecera(pedirCliente) {
    return [[Compania, 'Seleccione la compañía.'], [$('#cboEstablecimiento').val(), 'La compañía no tiene un establecimiento activo.'],
            [Cliente || !pedirCliente, 'Seleccione el cliente.']];
}

// After a save: the message, and the voucher's lines cleared so that it is not sent twice.
function Guardado(mensaje) {
    ModalMensaje(mensaje, 'OK');
    $('#tblDetalle tbody, #tblAdicional').empty();
    if (typeof Totalizar == 'function') Totalizar();
}
