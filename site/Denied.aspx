<%@ Page Language="C#" AutoEventWireup="true" Inherits="Denied" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>ACCESO DENEGADO</title>
</head>
<body>
    <form id="form1" runat="server">
    <p style="font-weight: 700; color: #FF0000">ACCESO DENEGADO</p>
    <p>Usted no tiene permiso para consultar esta base de datos.</p>
    <p><a href="Default.aspx">Volver al inicio</a></p>
    </form>
</body>
</html>
