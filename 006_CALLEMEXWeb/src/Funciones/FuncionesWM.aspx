<%@ Page Language="C#" Inherits="CALLEMEX.Web.Funciones.FuncionesWM" %>
<%-- Host of the page methods of FuncionesWM: POST /Funciones/FuncionesWM.aspx/GeneraPassword {"Longitud":n}. --%>
