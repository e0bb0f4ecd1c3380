<%@ Page Title="Anexo transaccional" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="GenerarATS.aspx.cs" Inherits="CALLEMEX.Web.Reportes.GenerarATS" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Anexo transaccional (ATS)</h2>
    <p>Año<br /><asp:DropDownList ID="cboAnio" runat="server" />
        <asp:RequiredFieldValidator ID="vcboAnio" runat="server" ControlToValidate="cboAnio" InitialValue="0" ErrorMessage="Seleccione el año." ForeColor="Red" /></p>
    <p>Mes<br /><asp:DropDownList ID="cboMes" runat="server" />
        <asp:RequiredFieldValidator ID="vcboMes" runat="server" ControlToValidate="cboMes" InitialValue="0" ErrorMessage="Seleccione el mes." ForeColor="Red" /></p>
    <asp:Panel ID="PnlCompania" runat="server" Visible="false">
        <p>Compañía<br /><asp:DropDownList ID="cboCompania" runat="server" />
            <asp:RequiredFieldValidator ID="rcboCompania" runat="server" ControlToValidate="cboCompania" ErrorMessage="Seleccione la compañía." ForeColor="Red" /></p>
    </asp:Panel>
    <asp:Button ID="BtnFiltrar" runat="server" Text="Generar ATS" OnClick="BtnFiltrar_Click" />
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay comprobantes en el período.</asp:Panel>
</asp:Content>
