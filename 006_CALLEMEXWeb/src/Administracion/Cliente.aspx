<%@ Page Title="Clientes" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Cliente.aspx.cs" Inherits="CALLEMEX.Web.Administracion.Cliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Clientes</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nuevo cliente</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay clientes.</asp:Panel>
    <asp:GridView ID="gvCliente" runat="server" AutoGenerateColumns="false" DataKeyNames="IdCliente"
        OnRowCommand="gvCliente_RowCommand" OnRowDataBound="gvCliente_RowDataBound">
        <Columns>
            <asp:BoundField DataField="TipoDocumento" HeaderText="Tipo de documento" />
            <asp:BoundField DataField="Documento" HeaderText="Documento" />
            <asp:BoundField DataField="RazonSocial" HeaderText="Razón social" />
            <asp:BoundField DataField="Direccion" HeaderText="Dirección" />
            <asp:BoundField DataField="Email" HeaderText="Correo" />
            <asp:BoundField DataField="Telefono" HeaderText="Teléfono" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Eval("IdCliente") %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Activar/Inactivar" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
