<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ActPassword.aspx.cs" Inherits="CALLEMEX.Web.ActPassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>eFES - Actualizar contraseña</title>
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/Scripts/efes.js"></script>
    <script>
        // Here OK and ERRORFORM post back with the type as event target, which sends the user to Login.
        function ModalMensaje(msg, type) {
            Modal('eFES - Notificación', msg, type == 'OK' ? '/Images/ico_ok.png' : '/Images/ico_alert.png', 'Aceptar',
                function () { if (type != 'ERROR') PostBack(type); });
        }
    </script>
</head>
<body>
    <form id="frmLogin" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <img id="imgLogo" runat="server" alt="logo" />
        <h2>Actualizar contraseña</h2>
        <p>
            Nueva contraseña<br />
            <asp:TextBox ID="password" runat="server" TextMode="Password" />
            <asp:RegularExpressionValidator ID="epassword" runat="server" ControlToValidate="password"
                ValidationExpression="^.{4,50}$" ErrorMessage="La contraseña debe tener entre 4 y 50 caracteres." ForeColor="Red" />
        </p>
        <p>
            Confirmar contraseña<br />
            <asp:TextBox ID="passwordConfirm" runat="server" TextMode="Password" />
        </p>
        <asp:Button ID="btnActualizar" runat="server" Text="Actualizar" OnClick="btnActualizar_Click" />
        <p><asp:Label ID="msg" runat="server" /> <asp:Label ID="lblMsg" runat="server" /></p>
    </form>
</body>
</html>
