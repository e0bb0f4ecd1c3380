<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="CALLEMEX.Web.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>eFES - Ingreso</title>
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/Scripts/efes.js"></script>
</head>
<body>
    <img id="imgLogo" runat="server" alt="logo" />
    <form id="frmLogin" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h2>Ingreso al sistema</h2>
        <p>
            Usuario<br />
            <asp:TextBox ID="username" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="username"
                ErrorMessage="Ingrese el usuario." ForeColor="Red" />
        </p>
        <p>
            Contraseña<br />
            <asp:TextBox ID="password" runat="server" TextMode="Password" />
        </p>
        <asp:Button ID="btnLogin" runat="server" Text="Ingresar" OnClick="btnLogin_Click" />
        <p><asp:LinkButton ID="HlClave" runat="server" OnClick="Hlclave_Click">¿Olvidó su contraseña?</asp:LinkButton></p>
    </form>
</body>
</html>
