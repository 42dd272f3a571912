using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class _Default
{
    protected Label lblEstaUd;
    protected Label lblLogueado;
    protected TextBox txtSip;
    protected Label lblSip;
    protected TextBox txtNif;
    protected Label lblNif;
    protected TextBox txtNombre;
    protected Label lblNombre;
    protected TextBox txtApellido1;
    protected Label lblApellido1;
    protected TextBox txtApellido2;
    protected Label lblApellido2;
    protected Label lblExprOrd;
    protected TextBox txtDia;
    protected TextBox txtMes;
    protected TextBox txtAnyo;
    protected Label lblDia;
    protected Label lblMes;
    protected Label lblAnyo;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected RegularExpressionValidator RegularExpressionValidator3;
    protected RegularExpressionValidator RegularExpressionValidator4;
    protected RegularExpressionValidator RegularExpressionValidator5;
    protected RegularExpressionValidator RegularExpressionValidator6;
    protected RegularExpressionValidator RegularExpressionValidator7;
    protected RegularExpressionValidator RegularExpressionValidator8;
    protected Button Button1;
    protected Label lblPagInd;
    protected Label lblUser;
    protected Label lblPass;
    protected Label lblAviso;
    protected Label lblCuenta;
    protected GridView grdResultado;
    protected TextBox txtResp;
    protected HyperLink HyperLink1;
    protected HtmlForm form1;
}
