<%@ Page Title="Parámetros" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Parametros.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.Parametros" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Parámetros</h2>
    <asp:LinkButton ID="lkNuevo" runat="server" OnClick="lkNuevo_Click">Nuevo parámetro</asp:LinkButton>
    <asp:Panel ID="PnlNoData" runat="server" Visible="false">No hay parámetros.</asp:Panel>
    <asp:GridView ID="gvParametros" runat="server" AutoGenerateColumns="false" DataKeyNames="IdParametro"
        OnRowCommand="gvParametros_RowCommand">
        <Columns>
            <asp:BoundField DataField="Nombre" HeaderText="Nombre" />
            <asp:BoundField DataField="Valor1" HeaderText="Valor" />
            <asp:ButtonField CommandName="Editar" Text="Editar" HeaderText="Editar" />
            <asp:TemplateField HeaderText="Estado">
                <ItemTemplate>
                    <asp:Image ID="imgEstado" runat="server" ImageUrl='<%# (int)Eval("IdEstado") == 2 ? "~/images/candado_cerrado.png" : "~/images/candado_abierto.png" %>' Width="16" Height="16" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
