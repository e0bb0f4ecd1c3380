// Client script of the voucher grids (Reportes/RptComprobantes.aspx and RptRecepcion.aspx): a DataTables grid
// that the page method Listar fills with the page's filters, each row linking to its RIDE in VisorComprobante
// (tipoVisor 1: issued, 3: received).
function Grilla(tipoVisor) {
    var tabla = $('#tblComprobantes').DataTable({
        serverSide: true, searching: false, order: [[0, 'desc']],
        columns: [
            { data: 'Fecha', title: 'Fecha', render: function (v) { return v ? v.substring(0, 10) : ''; } },
            { data: 'TipoComprobante', title: 'Tipo', orderable: false },
            { data: 'NumeroComprobante', title: 'Número', orderable: false },
            { data: 'Identificacion', title: 'Identificación', orderable: false },
            { data: 'RazonSocial', title: 'Razón social', orderable: false },
            { data: 'ValorTotal', title: 'Total' },
            { data: 'EstadoComprobante', title: 'Estado' },
            { data: 'TokenComprobante', title: 'RIDE', orderable: false, render: function (v) {
                return '<a target="_blank" href="/Reportes/VisorComprobante.aspx?Tipo=' + tipoVisor + '&Token=' + encodeURIComponent(v) + '">PDF</a>';
            } }
        ],
        ajax: function (d, callback) {
            PageMethods.Listar({
                draw: d.draw, start: d.start, length: d.length, search: { value: $('#txtBuscar').val() },
                order: $.map(d.order, function (o) { return { column: o.column, dir: o.dir }; }),
                columns: $.map(d.columns, function (c) { return { data: c.data }; }),
                custom: [{ key: 'FechaDesde', value: $('#txtFechaDesde').val() }, { key: 'FechaHasta', value: $('#txtFechaHasta').val() },
                    { key: 'IdTipoComprobante', value: $('#cboTipoComprobante').val() }]
            }, function (r) { callback(JSON.parse(r)); }, function (e) { ModalMensajeNS(e.get_message()); });
        }
    });
    $('#btnBuscar').click(function () { tabla.ajax.reload(); });
}
