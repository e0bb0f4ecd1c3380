<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VisorComprobante.aspx.cs" Inherits="CALLEMEX.Web.Reportes.VisorComprobante" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>eFES - Comprobante</title>
</head>
<body>
</body>
</html>
