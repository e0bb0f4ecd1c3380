<%@ Page Title="Perfiles" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Perfiles.aspx.cs" Inherits="CALLEMEX.Web.Administracion.Perfiles" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Perfiles</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nuevo perfil</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay perfiles.</asp:Panel>
    <asp:GridView ID="gvPerfiles" runat="server" AutoGenerateColumns="false" DataKeyNames="IdPerfil"
        OnRowCommand="gvPerfiles_RowCommand" OnRowDataBound="gvPerfiles_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Nombre" HeaderText="Nombre" />
            <asp:BoundField DataField="Descripcion" HeaderText="Descripción" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Eval("IdPerfil") %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Activar/Inactivar" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
