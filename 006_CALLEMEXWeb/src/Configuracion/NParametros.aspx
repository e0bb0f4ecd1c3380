<%@ Page Title="Parámetro" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="NParametros.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.NParametros" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Parámetro</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <p>Nombre<br /><asp:TextBox ID="txtNombre" runat="server" MaxLength="100" />
        <asp:RequiredFieldValidator ID="vtxtNombre" runat="server" ControlToValidate="txtNombre" ErrorMessage="Ingrese el nombre." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtNombre" runat="server" ControlToValidate="txtNombre" ValidationExpression="^[A-Za-z0-9_.-]+$" ErrorMessage="Nombre no válido (letras, números, punto, guion)." ForeColor="Red" /></p>
    <p>Descripción<br /><asp:TextBox ID="txtDescripcion" runat="server" MaxLength="300" />
        <asp:RequiredFieldValidator ID="vtxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ErrorMessage="Ingrese la descripción." ForeColor="Red" />
        <asp:RegularExpressionValidator ID="etxtDescripcion" runat="server" ControlToValidate="txtDescripcion" ValidationExpression="^[A-Za-z0-9ÁÉÍÓÚáéíóúÑñÜü .,;:%()_-]+$" ErrorMessage="Descripción no válida." ForeColor="Red" /></p>
    <p>Tipo de parámetro<br /><asp:DropDownList ID="cboTipoParametro" runat="server" />
        <asp:RequiredFieldValidator ID="vcboTipoParametro" runat="server" ControlToValidate="cboTipoParametro" InitialValue="0" ErrorMessage="Seleccione el tipo de parámetro." ForeColor="Red" /></p>
    <p>Valor 1<br /><asp:TextBox ID="txtValor1" runat="server" MaxLength="500" />
        <asp:RequiredFieldValidator ID="vtxtValor1" runat="server" ControlToValidate="txtValor1" ErrorMessage="Ingrese el valor." ForeColor="Red" /></p>
    <p>Valor 2<br /><asp:TextBox ID="txtValor2" runat="server" MaxLength="500" /></p>
    <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
    <asp:Button ID="btnRegresar" runat="server" Text="Regresar" OnClick="btnRegresar_Click" CausesValidation="false" />
</asp:Content>
