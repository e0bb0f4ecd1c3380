<%@ Page Title="Banners" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="TopBanner.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.TopBanner" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Banners</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nuevo banner</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay banners.</asp:Panel>
    <asp:GridView ID="gvBanner" runat="server" AutoGenerateColumns="false" DataKeyNames="IdBanner"
        OnRowCommand="gvBanner_RowCommand" OnRowDataBound="gvBanner_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Descripcion" HeaderText="Descripción" />
            <asp:BoundField DataField="Retraso" HeaderText="Retraso" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Activo">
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
