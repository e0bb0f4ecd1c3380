<%@ Page Title="Establecimientos" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Establecimiento.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.Establecimiento" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Establecimientos</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nuevo establecimiento</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay establecimientos.</asp:Panel>
    <asp:GridView ID="gvEstablecimiento" runat="server" AutoGenerateColumns="false" DataKeyNames="IdEstablecimiento"
        OnRowCommand="gvEstablecimiento_RowCommand" OnRowDataBound="gvEstablecimiento_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Establecimiento" HeaderText="Establecimiento" />
            <asp:BoundField DataField="Descripcion" HeaderText="Descripción" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Eval("IdEstablecimiento") %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Activar/Inactivar" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <p><asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" /></p>
</asp:Content>
