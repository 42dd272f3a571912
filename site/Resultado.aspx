<%@ Page Language="C#" AutoEventWireup="true" Inherits="Resultado" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Resultado</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr>
            <td colspan="2">
                <asp:Label ID="lblApellidosNombrer" runat="server" style="font-weight: 700; font-size: large"></asp:Label>
                <asp:Label ID="lblSexor" runat="server" style="font-weight: 700; font-size: large"></asp:Label>
            </td>
        </tr>
        <tr><td>NIF:</td><td><asp:Label ID="lblNIFr" runat="server"></asp:Label></td></tr>
        <tr><td>SIP:</td><td><asp:Label ID="lblSIPr" runat="server"></asp:Label></td></tr>
        <tr><td>CIP:</td><td><asp:Label ID="lblCIPr" runat="server"></asp:Label></td></tr>
        <tr><td>NUSS:</td><td><asp:Label ID="lblSSr" runat="server"></asp:Label></td></tr>
        <tr><td>Fecha de nacimiento:</td><td><asp:Label ID="lblFechaNacr" runat="server"></asp:Label></td></tr>
        <tr><td>Lugar de nacimiento:</td><td><asp:Label ID="lblLugarNacr" runat="server"></asp:Label></td></tr>
        <tr><td>Domicilio:</td><td><asp:Label ID="lblDomicilior" runat="server"></asp:Label></td></tr>
        <tr><td>C.P. - Localidad (Provincia):</td><td><asp:Label ID="lblCPProvr" runat="server"></asp:Label></td></tr>
        <tr><td>Teléfono:</td><td><asp:Label ID="lblTelefonor" runat="server"></asp:Label></td></tr>
        <tr><td>Clave médica:</td><td><asp:Label ID="lblClavMedr" runat="server"></asp:Label></td></tr>
        <tr><td>Hospital:</td><td><asp:Label ID="lblHospitalr" runat="server"></asp:Label></td></tr>
        <tr><td>Centro:</td><td><asp:Label ID="lblCentror" runat="server"></asp:Label></td></tr>
        <tr><td>Médico:</td><td><asp:Label ID="lblMedicor" runat="server"></asp:Label></td></tr>
        <tr><td>Especialidad:</td><td><asp:Label ID="lblEspecialidadr" runat="server"></asp:Label></td></tr>
        <tr><td>Última actualización:</td><td><asp:Label ID="lblActr" runat="server"></asp:Label></td></tr>
    </table>
    <p>
        <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/xml.png" AlternateText="XML" onclick="ImageButton1_Click" />
    </p>
    <asp:TextBox ID="txtCodigoXML" runat="server" Height="309px" TextMode="MultiLine" Width="739px" ReadOnly="True"></asp:TextBox>
    <p>
        <asp:HyperLink ID="HyperLink2" runat="server" ImageUrl="~/Flecha.gif" NavigateUrl="~/Default.aspx">Atrás</asp:HyperLink>
    </p>
    </form>
</body>
</html>
