<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="_Default" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>BuscaSIP</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <table class="style1">
            <tr>
                <td class="style6">
                    Login:</td>
                <td class="style5">
                    <asp:TextBox ID="txtLogin" runat="server" Width="194px"></asp:TextBox>
                </td>
            </tr>
            <tr>
                <td class="style6">
                    Password:</td>
                <td class="style5">
                    <asp:TextBox ID="txtPass" runat="server" TextMode="Password" Width="194px"></asp:TextBox>
                </td>
            </tr>
        </table>
        <asp:Label ID="lblAviso" runat="server" style="font-weight: 700; color: #FF0000"></asp:Label>
        <br />
        <br />
        <span class="style3"><span class="style4">SELECCIONE EL MOTOR DE BÚSQUEDA</span><br />
        </span>
        <table class="style1">
            <tr>
                <td>
    
        <asp:ImageButton ID="ibtnSIP" runat="server" ImageUrl="~/LogoSip.png" onclick="ibtnSIP_Click" />
    
        <asp:ImageButton ID="ibtnTriada" runat="server" ImageUrl="~/LogoTriada.png" onclick="ibtnTriada_Click" />
                </td>
                <td style="text-align: left">
                    &nbsp;</td>
            </tr>
        </table>
    
    </div>
    </form>
    </body>
</html>
