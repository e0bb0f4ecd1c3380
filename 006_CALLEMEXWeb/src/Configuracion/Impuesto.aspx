<%@ Page Title="Impuestos" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Impuesto.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.Impuesto" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Impuestos</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nuevo impuesto</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay impuestos.</asp:Panel>
    <asp:GridView ID="gvImpuesto" runat="server" AutoGenerateColumns="false" DataKeyNames="IdImpuesto"
        OnRowCommand="gvImpuesto_RowCommand" OnRowDataBound="gvImpuesto_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Impuesto" HeaderText="Impuesto" />
            <asp:BoundField DataField="Descripcion" HeaderText="Descripción" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Container.DataItemIndex %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Activar/Inactivar" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
