<%@ Page Title="Compañías" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Companias.aspx.cs" Inherits="CALLEMEX.Web.Administracion.Companias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Compañías</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nueva compañía</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay compañías.</asp:Panel>
    <asp:GridView ID="gvCompania" runat="server" AutoGenerateColumns="false" DataKeyNames="IdCompania"
        OnRowCommand="gvCompania_RowCommand" OnRowDataBound="gvCompania_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Nombre" HeaderText="Nombre" />
            <asp:BoundField DataField="Ruc" HeaderText="RUC" />
            <asp:BoundField DataField="Responsable" HeaderText="Responsable" />
            <asp:BoundField DataField="Telefono1" HeaderText="Teléfono" />
            <asp:BoundField DataField="Correo" HeaderText="Correo" />
            <asp:BoundField DataField="Token" HeaderText="Token" />
            <asp:ButtonField CommandName="Establecimiento" Text="Establecimientos" HeaderText="Establecimientos" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:ButtonField CommandName="ConfiguracionRecepcion" Text="Credenciales" HeaderText="Configuración" />
            <asp:ButtonField CommandName="ConfiguracionEmision" Text="Comprobantes" HeaderText="Emisión" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:ImageButton ID="btnEstado" runat="server" CommandName="ModificarEstado" CommandArgument='<%# Eval("IdCompania") %>'
                        ImageUrl="~/images/candado_abierto.png" Width="16" Height="16" ToolTip="Activar/Inactivar" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
