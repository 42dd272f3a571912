<%@ Page Language="C#" AutoEventWireup="true" CodeFile="codigo.aspx.cs" Inherits="codigo" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Untitled Page</title>
</head>
<body>
    <form id="form1" runat="server">
    <div style="text-align: justify">
    
        <asp:TextBox 
            ID="txtCodigoXML" 
            runat="server" 
            Height="459px" 
            TextMode="MultiLine" 
            Width="929px" Style="text-align: left" 
            ReadOnly="True"></asp:TextBox>
    
    </div>
    <p style="text-align: right">
        <asp:HyperLink ID="HyperLink1" runat="server" ImageUrl="~/Flecha.gif" 
            NavigateUrl="~/Default.aspx">Atrás</asp:HyperLink>
    </p>
    </form>
</body>
</html>
