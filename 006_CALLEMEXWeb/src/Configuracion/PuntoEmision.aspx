<%@ Page Title="Puntos de emisión" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="PuntoEmision.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.PuntoEmision" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Puntos de emisión</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nuevo punto de emisión</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay puntos de emisión.</asp:Panel>
    <asp:GridView ID="gvPuntoEmision" runat="server" AutoGenerateColumns="false" DataKeyNames="IdPuntoEmision"
        OnRowCommand="gvPuntoEmision_RowCommand" OnRowDataBound="gvPuntoEmision_RowDataBound">
        <Columns>
            <asp:BoundField DataField="PuntoEmision" HeaderText="Punto de emisión" />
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
    <p><asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" /></p>
</asp:Content>
