// Client functions the code-behind emits (ScriptManager.RegisterStartupScript), with a plain jQuery modal.
function Modal(title, msg, icon, btnText, onClose) {
    var modal = $('#modal');
    if (!modal.length) {
        modal = $('<div id="modal" style="position:fixed;top:0;left:0;right:0;bottom:0;background:rgba(0,0,0,.4)">' +
            '<div style="background:#fff;width:420px;margin:120px auto;padding:16px;border:1px solid #888">' +
            '<img id="modalIcono" alt="" /> <b id="modalTitulo"></b><p id="modalTexto"></p>' +
            '<input type="button" id="modalBoton" /></div></div>').appendTo('body');
    }
    $('#modalTitulo').text(title);
    $('#modalIcono').attr('src', icon);
    $('#modalTexto').text(msg);
    $('#modalBoton').val(btnText).off('click').on('click', function () {
        modal.hide();
        if (onClose) onClose();
    });
    modal.show();
}

// Posts the form back with the given value as event target and argument: most code-behinds read
// __EVENTTARGET, a few (TopBanner, NTopBanner, Companias, Cliente) read __EVENTARGUMENT.
function PostBack(target) {
    if (typeof __doPostBack === 'function') { __doPostBack(target, target); return; }
    var form = document.forms[0];
    var field = form.__EVENTTARGET || $('<input type="hidden" name="__EVENTTARGET" />').appendTo(form)[0];
    var argument = form.__EVENTARGUMENT || $('<input type="hidden" name="__EVENTARGUMENT" />').appendTo(form)[0];
    field.value = argument.value = target;
    form.submit();
}

function FnModalMensaje(btnText, action, iconUrl, title, msg) {
    Modal(title, msg, iconUrl, btnText, function () { if (action) PostBack(action); });
}

function ModalMensaje(msg, type) {
    Modal('eFES - Notificación', msg, type == 'OK' ? '/Images/ico_ok.png' : '/Images/ico_alert.png', 'Aceptar');
}

function ModalMensajeNS(msg) {
    Modal('eFES - Notificación', msg, '/Images/ico_alert.png', 'Aceptar');
}

function ModalMensajeOKSubmit() {
    Modal('eFES - Notificación', 'Se ha realizado la operación exitosamente.', '/Images/ico_ok.png', 'Aceptar',
        function () { PostBack('SaveSubmitOK'); });
}

function ModalMensajeOKSubmitNS() {
    Modal('eFES - Notificación', 'Se ha realizado la operación exitosamente.', '/Images/ico_ok.png', 'Aceptar');
}

function ModalMensajeExpired(msg) {
    Modal('eFES - Notificación', msg, '/Images/ico_alert.png', 'Aceptar', function () { PostBack('Sesion'); });
}
