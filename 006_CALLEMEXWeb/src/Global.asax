<%@ Application Language="C#" Inherits="CALLEMEX.Web.Global" %>
