<%@ Page Title="Usuarios" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Usuarios.aspx.cs" Inherits="CALLEMEX.Web.Administracion.Usuarios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Usuarios</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nuevo usuario</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay usuarios.</asp:Panel>
    <asp:GridView ID="gvUsuarios" runat="server" AutoGenerateColumns="false" DataKeyNames="IdUsuario"
        OnRowCommand="gvUsuarios_RowCommand" OnRowDataBound="gvUsuarios_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Cedula" HeaderText="Cédula" />
            <asp:BoundField DataField="Usuario" HeaderText="Usuario" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:BoundField DataField="Nombres" HeaderText="Nombres" />
            <asp:BoundField DataField="Apellidos" HeaderText="Apellidos" />
            <asp:BoundField DataField="PerfilNombre" HeaderText="Perfil" />
            <asp:BoundField DataField="Email" HeaderText="Correo" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Eval("IdUsuario") %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Activar/Inactivar" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
