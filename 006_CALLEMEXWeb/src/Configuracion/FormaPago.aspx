<%@ Page Title="Formas de pago" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="FormaPago.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.FormaPago" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Formas de pago</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nueva forma de pago</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay formas de pago.</asp:Panel>
    <asp:GridView ID="gvFormaPago" runat="server" AutoGenerateColumns="false" DataKeyNames="IdFormaPago"
        OnRowCommand="gvFormaPago_RowCommand" OnRowDataBound="gvFormaPago_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Codigo" HeaderText="Código" />
            <asp:BoundField DataField="Descripcion" HeaderText="Descripción" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Eval("IdFormaPago") %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Activar/Inactivar" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
