<%@ Page Title="Configuración de credenciales" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="CofiguracionCredenciales.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.CofiguracionCredenciales" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Configuración de recepción</h2>
    <div id="tabCredenciales" runat="server">
        <h3>Credenciales</h3>
        <asp:UpdatePanel ID="Tabs1" runat="server">
            <ContentTemplate>
                <p>RUC<br /><asp:TextBox ID="txtRuc" runat="server" MaxLength="13" />
                    <asp:RequiredFieldValidator ID="vtxtRuc" runat="server" ControlToValidate="txtRuc" ValidationGroup="Credenciales" ErrorMessage="Ingrese el RUC." ForeColor="Red" /></p>
                <p>Cédula adicional<br /><asp:TextBox ID="txtCedula" runat="server" MaxLength="13" /></p>
                <p>Contraseña<br /><asp:TextBox ID="txtContrasena" runat="server" MaxLength="200" />
                    <asp:RequiredFieldValidator ID="vtxtContrasena" runat="server" ControlToValidate="txtContrasena" ValidationGroup="Credenciales" ErrorMessage="Ingrese la contraseña." ForeColor="Red" /></p>
                <asp:Button ID="btnGuardarCredenciales" runat="server" Text="Guardar credenciales" OnClick="btnGuardarCredenciales_Click" ValidationGroup="Credenciales" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
    <h3>Condiciones por tipo de comprobante</h3>
    <asp:UpdatePanel ID="Tabs2" runat="server">
        <Triggers><asp:PostBackTrigger ControlID="btnGuardarTipoComprobante" /></Triggers>
        <ContentTemplate>
            <asp:TreeView ID="TreeView1" runat="server" ShowCheckBoxes="Leaf" />
            <asp:Button ID="btnGuardarTipoComprobante" runat="server" Text="Guardar condiciones" OnClick="btnGuardarTipoComprobante_Click" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <p><asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" /></p>
    <script>
        // The ERP sync date input sits inside its tree node's link: a click on it must not follow the link.
        $(document).on('click', '[id$=TreeView1] a input', function (e) { e.preventDefault(); });
    </script>
</asp:Content>
