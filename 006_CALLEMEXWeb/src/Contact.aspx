<%@ Page Title="Contacto" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Contact.aspx.cs" Inherits="CALLEMEX.Web.Contact" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Contacto</h2>
    <p>Para soporte comuníquese con el equipo técnico de CALLEMEX.</p>
</asp:Content>
