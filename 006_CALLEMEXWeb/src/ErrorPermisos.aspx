<%@ Page Title="Acceso denegado" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="ErrorPermisos.aspx.cs" Inherits="CALLEMEX.Web.ErrorPermisos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Acceso denegado</h2>
    <p>No tiene permisos para acceder a esta opción.</p>
</asp:Content>
