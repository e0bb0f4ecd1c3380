<%@ Page Title="Tipos de comprobante por compañía" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="CompaniaTipoComprobantes.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.CompaniaTipoComprobantes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <style>.Clicked { font-weight: bold; }</style>
    <h2>Tipos de comprobante por compañía</h2>
    <asp:HiddenField ID="hid" runat="server" />
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <div id="MenuTab" runat="server">
        <asp:Button ID="Tab1" runat="server" Text="1. Tipos de comprobante" OnClick="Tab1_Click" CausesValidation="false" />
        <asp:Button ID="Tab2" runat="server" Text="2. Logo" OnClick="Tab2_Click" CausesValidation="false" Enabled="false" />
        <asp:Button ID="Tab3" runat="server" Text="3. Firma electrónica" OnClick="Tab3_Click" CausesValidation="false" Enabled="false" />
        <asp:Button ID="Tab4" runat="server" Text="4. Emisión" OnClick="Tab4_Click" CausesValidation="false" Enabled="false" />
    </div>
    <asp:MultiView ID="MainView" runat="server">
        <asp:View ID="vCredenciales" runat="server">
            <asp:UpdatePanel ID="Tabs1" runat="server">
                <Triggers><asp:PostBackTrigger ControlID="btnGuardarTipoComprobante" /></Triggers>
                <ContentTemplate>
                    <p>Marque los comprobantes que emite la compañía y la ruta de su RIDE (.rdlc).</p>
                    <table>
                        <tr><td><asp:CheckBox ID="ChkFactura" runat="server" Text="Factura" CssClass="tipo" /></td>
                            <td><asp:CheckBox ID="ChkRideFactura" runat="server" Text="RIDE personalizado" EnableViewState="false" /></td>
                            <td><asp:TextBox ID="txtRideFactura" runat="server" Columns="50" />
                                <asp:RegularExpressionValidator ID="etxtRideFactura" runat="server" ControlToValidate="txtRideFactura" ValidationGroup="Tipos" ValidationExpression="^.+\.[Rr][Dd][Ll][Cc]$" ErrorMessage="Ruta .rdlc no válida." ForeColor="Red" /></td></tr>
                        <tr><td><asp:CheckBox ID="ChkNotaCredito" runat="server" Text="Nota de crédito" CssClass="tipo" /></td>
                            <td><asp:CheckBox ID="ChkRideNotaCredito" runat="server" Text="RIDE personalizado" EnableViewState="false" /></td>
                            <td><asp:TextBox ID="txtRideNotaCredito" runat="server" Columns="50" />
                                <asp:RegularExpressionValidator ID="etxtRideNotaCredito" runat="server" ControlToValidate="txtRideNotaCredito" ValidationGroup="Tipos" ValidationExpression="^.+\.[Rr][Dd][Ll][Cc]$" ErrorMessage="Ruta .rdlc no válida." ForeColor="Red" /></td></tr>
                        <tr><td><asp:CheckBox ID="ChkNotaDebito" runat="server" Text="Nota de débito" CssClass="tipo" /></td>
                            <td><asp:CheckBox ID="ChkRideNotaDebito" runat="server" Text="RIDE personalizado" EnableViewState="false" /></td>
                            <td><asp:TextBox ID="txtRideNotaDebito" runat="server" Columns="50" />
                                <asp:RegularExpressionValidator ID="etxtRideNotaDebito" runat="server" ControlToValidate="txtRideNotaDebito" ValidationGroup="Tipos" ValidationExpression="^.+\.[Rr][Dd][Ll][Cc]$" ErrorMessage="Ruta .rdlc no válida." ForeColor="Red" /></td></tr>
                        <tr><td><asp:CheckBox ID="ChkGuiaRemision" runat="server" Text="Guía de remisión" CssClass="tipo" /></td>
                            <td><asp:CheckBox ID="ChkRideGuiaRemision" runat="server" Text="RIDE personalizado" EnableViewState="false" /></td>
                            <td><asp:TextBox ID="txtGuiaRemision" runat="server" Columns="50" />
                                <asp:RegularExpressionValidator ID="etxtRideGuiaRemision" runat="server" ControlToValidate="txtGuiaRemision" ValidationGroup="Tipos" ValidationExpression="^.+\.[Rr][Dd][Ll][Cc]$" ErrorMessage="Ruta .rdlc no válida." ForeColor="Red" /></td></tr>
                        <tr><td><asp:CheckBox ID="ChkRetencion" runat="server" Text="Retención" CssClass="tipo" /></td>
                            <td><asp:CheckBox ID="ChkRideRetencion" runat="server" Text="RIDE personalizado" EnableViewState="false" /></td>
                            <td><asp:TextBox ID="txtRetencion" runat="server" Columns="50" />
                                <asp:RegularExpressionValidator ID="etxtRetencion" runat="server" ControlToValidate="txtRetencion" ValidationGroup="Tipos" ValidationExpression="^.+\.[Rr][Dd][Ll][Cc]$" ErrorMessage="Ruta .rdlc no válida." ForeColor="Red" /></td></tr>
                    </table>
                    <asp:Button ID="btnGuardarTipoComprobante" runat="server" Text="Guardar" OnClick="btnGuardarTipoComprobante_Click" ValidationGroup="Tipos" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:View>
        <asp:View ID="vLogo" runat="server">
            <asp:UpdatePanel ID="Tabs2" runat="server">
                <Triggers>
                    <asp:PostBackTrigger ControlID="btnGuardarLogo" />
                    <asp:PostBackTrigger ControlID="btnOmitirLogo" />
                </Triggers>
                <ContentTemplate>
                    <p>Logo de la compañía (.png, .jpg o .jpeg; hasta 300 x 100 píxeles y 5 MB)<br />
                        <asp:FileUpload ID="flSubirArchivo" runat="server" /> <asp:Label ID="Label1" runat="server" /></p>
                    <p><asp:Image ID="Image1" runat="server" Visible="false" /></p>
                    <asp:Button ID="btnGuardarLogo" runat="server" Text="Guardar logo" OnClick="btnGuardarLogo_Click" CausesValidation="false" />
                    <asp:Button ID="btnOmitirLogo" runat="server" Text="Omitir" OnClick="btnOmitirLogo_Click" CausesValidation="false" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:View>
        <asp:View ID="vFirmaElectronica" runat="server">
            <asp:UpdatePanel ID="Tabs3" runat="server">
                <Triggers><asp:PostBackTrigger ControlID="btnGuardarFirma" /></Triggers>
                <ContentTemplate>
                    <p>RUC (.pdf, hasta 2 MB)<br /><asp:FileUpload ID="RucPdf" runat="server" />
                        <asp:Button ID="btnVisualizarRuc" runat="server" Text="Visualizar" OnClick="btnVisualizarRuc_Click" CausesValidation="false" Visible="false" /></p>
                    <p>Cédula (.pdf, hasta 2 MB)<br /><asp:FileUpload ID="CedulaPdf" runat="server" />
                        <asp:Button ID="btnVisualizarCedula" runat="server" Text="Visualizar" OnClick="btnVisualizarCedula_Click" CausesValidation="false" Visible="false" /></p>
                    <p>Firma electrónica (.p12, hasta 2 MB)<br /><asp:FileUpload ID="FirmaElectronica" runat="server" /></p>
                    <p>Clave de la firma electrónica<br /><asp:TextBox ID="txtFirmaElectronica" runat="server" MaxLength="200" />
                        <asp:RegularExpressionValidator ID="etxtFirmaElectronica" runat="server" ControlToValidate="txtFirmaElectronica" ValidationGroup="Firma" ValidationExpression="^.{1,200}$" ErrorMessage="Clave no válida." ForeColor="Red" /></p>
                    <p>Fecha de caducidad de la firma<br /><asp:TextBox ID="txtFechaHasta" runat="server" TextMode="Date" />
                        <asp:RequiredFieldValidator ID="vtxtFechaHasta" runat="server" ControlToValidate="txtFechaHasta" ValidationGroup="Firma" ErrorMessage="Ingrese la fecha de caducidad." ForeColor="Red" /></p>
                    <asp:Button ID="btnGuardarFirma" runat="server" Text="Guardar archivos" OnClick="btnGuardarFirma_Click" ValidationGroup="Firma" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:View>
        <asp:View ID="vEmision" runat="server">
            <asp:UpdatePanel ID="Tabs4" runat="server">
                <ContentTemplate>
                    <p>Establecimiento<br /><asp:TextBox ID="txtEstablecimiento" runat="server" MaxLength="3" />
                        <asp:RequiredFieldValidator ID="vtxtEstablecimiento" runat="server" ControlToValidate="txtEstablecimiento" ValidationGroup="Emision" ErrorMessage="Ingrese el establecimiento." ForeColor="Red" />
                        <asp:RegularExpressionValidator ID="etxtEstablecimiento" runat="server" ControlToValidate="txtEstablecimiento" ValidationGroup="Emision" ValidationExpression="^[0-9]{3}$" ErrorMessage="El establecimiento tiene 3 dígitos." ForeColor="Red" />
                        <asp:Button ID="btnCambiar" runat="server" Text="Cambiar" CausesValidation="false" OnClientClick="$('#cambiarEstablecimiento').show(); return false;" /></p>
                    <p id="cambiarEstablecimiento" style="display: none">Nuevo establecimiento<br /><asp:TextBox ID="txtCambiar" runat="server" MaxLength="3" />
                        <asp:RegularExpressionValidator ID="etxtCambiar" runat="server" ControlToValidate="txtCambiar" ValidationGroup="Cambiar" ValidationExpression="^[0-9]{3}$" ErrorMessage="El establecimiento tiene 3 dígitos." ForeColor="Red" />
                        <asp:Button ID="btnCambiarEstablecimiento" runat="server" Text="Usar este establecimiento" OnClick="btnCambiarEstablecimiento_Click" ValidationGroup="Cambiar" /></p>
                    <p>Punto de emisión<br /><asp:TextBox ID="txtPuntoEmision" runat="server" MaxLength="3" />
                        <asp:RequiredFieldValidator ID="vtxtPuntoEmision" runat="server" ControlToValidate="txtPuntoEmision" ValidationGroup="Emision" ErrorMessage="Ingrese el punto de emisión." ForeColor="Red" />
                        <asp:RegularExpressionValidator ID="etxtPuntoEmision" runat="server" ControlToValidate="txtPuntoEmision" ValidationGroup="Emision" ValidationExpression="^[0-9]{3}$" ErrorMessage="El punto de emisión tiene 3 dígitos." ForeColor="Red" /></p>
                    <asp:Button ID="btnGuardarEmsion" runat="server" Text="Guardar" OnClick="btnGuardarEmsion_Click" ValidationGroup="Emision" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:View>
    </asp:MultiView>
    <p><asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" /></p>
    <script>
        // The RIDE fields of a voucher type's row are enabled while the type is checked.
        function HabilitarRide() {
            $('.tipo input').each(function () { $(this).closest('tr').find('input').not(this).prop('disabled', !this.checked); });
        }
        $(HabilitarRide);
        $(document).on('click', '.tipo input', HabilitarRide);
    </script>
</asp:Content>
