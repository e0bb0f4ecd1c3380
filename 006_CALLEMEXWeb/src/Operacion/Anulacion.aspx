<%@ Page Title="Anulación de comprobantes" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Anulacion.aspx.cs" Inherits="CALLEMEX.Web.Operacion.Anulacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Anulación de comprobantes</h2>
    <p>Anulación de comprobantes electrónicos.</p>
</asp:Content>
