<%@ Page Title="Productos" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Producto.aspx.cs" Inherits="CALLEMEX.Web.Administracion.Producto" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Productos</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nuevo producto</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay productos.</asp:Panel>
    <asp:GridView ID="gvProducto" runat="server" AutoGenerateColumns="false" DataKeyNames="IdProducto"
        OnRowCommand="gvProducto_RowCommand" OnRowDataBound="gvProducto_RowDataBound">
        <Columns>
            <asp:BoundField DataField="CodigoProducto" HeaderText="Código" />
            <asp:BoundField DataField="CodigoAuxiliar" HeaderText="Código auxiliar" />
            <asp:BoundField DataField="Descripcion" HeaderText="Descripción" />
            <asp:BoundField DataField="Precio" HeaderText="Precio" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="Costo" HeaderText="Costo" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="Tarifa" HeaderText="IVA (%)" DataFormatString="{0:0.##}" />
            <asp:BoundField DataField="CodigoPorcentaje" HeaderText="Código IVA (SRI)" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Eval("IdProducto") %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Activar/Inactivar" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
