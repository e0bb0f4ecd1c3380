<%@ Page Title="Acerca de" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="CALLEMEX.Web.About" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Acerca de</h2>
    <p>eFES: emisión y recepción de comprobantes electrónicos del SRI (Ecuador).</p>
</asp:Content>
