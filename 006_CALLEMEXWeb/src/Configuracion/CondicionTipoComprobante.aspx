<%@ Page Title="Condiciones por tipo de comprobante" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="CondicionTipoComprobante.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.CondicionTipoComprobante" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Condiciones por tipo de comprobante</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nueva condición</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay condiciones.</asp:Panel>
    <asp:GridView ID="gvCondicion" runat="server" AutoGenerateColumns="false" DataKeyNames="IdCondicionTipoComprobante"
        OnRowCommand="gvCondicion_RowCommand" OnRowDataBound="gvCondicion_RowDataBound">
        <Columns>
            <asp:BoundField DataField="CondicionTipoComprobante" HeaderText="Condición" />
            <asp:BoundField DataField="Descripcion" HeaderText="Descripción" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Eval("IdCondicionTipoComprobante") %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Activar/Inactivar" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
