<%@ Page Title="Notificaciones" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Notificaciones.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.Notificaciones" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Notificaciones</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nueva notificación</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay notificaciones.</asp:Panel>
    <asp:GridView ID="gvNotificaciones" runat="server" AutoGenerateColumns="false" DataKeyNames="IdNotificacion"
        OnRowCommand="gvNotificaciones_RowCommand" OnRowDataBound="gvNotificaciones_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Titulo" HeaderText="Título" />
            <asp:BoundField DataField="Mensaje" HeaderText="Mensaje" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Activa">
                <ItemTemplate>
                    <asp:ImageButton ID="btnActivar" runat="server" CommandName="Activar" CommandArgument='<%# Container.DataItemIndex + 1 %>'
                        ImageUrl="~/images/switch_on.png" Width="16" Height="16" ToolTip="Activar/Desactivar" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Container.DataItemIndex + 1 %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Bloquear/Desbloquear" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
