<%@ Page Title="Carga de firma" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="CargaFirma.aspx.cs" Inherits="CALLEMEX.Web.Configuracion.CargaFirma" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Carga de firma</h2>
    <p>Carga de la firma electrónica de la compañía.</p>
</asp:Content>
