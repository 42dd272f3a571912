using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class BuscaSIP
{
    protected Label lblEstaUd;
    protected Label lblLogueado;
    protected TextBox txtSip2;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected Button Button1;
    protected Label lblUser;
    protected Label lblPass;
    protected Label lblAviso;
    protected HyperLink HyperLink1;
    protected HtmlForm form1;

    protected override void FrameworkInitialize()
    {
        AppRelativeVirtualPath = "~/BuscaSIP.aspx";
        base.FrameworkInitialize();
        BuildControlTree();
    }

    private void BuildControlTree()
    {
        Controls.Add(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));

        HtmlHead head = new HtmlHead("head");
        HtmlTitle title = new HtmlTitle();
        title.Text = "lblAviso";
        head.Controls.Add(title);
        head.Controls.Add(new LiteralControl("\r\n"));
        Controls.Add(head);

        Controls.Add(new LiteralControl("\r\n<body>\r\n    "));

        form1 = new HtmlForm();
        form1.ID = "form1";

        lblEstaUd = new Label();
        lblEstaUd.ID = "lblEstaUd";
        lblEstaUd.Attributes["style"] = "font-weight: 700; font-style: italic";
        lblEstaUd.Text = "Está ud. logueado como: ";

        lblLogueado = new Label();
        lblLogueado.ID = "lblLogueado";
        lblLogueado.Attributes["style"] = "font-weight: 700; color: #0000FF";

        txtSip2 = new TextBox();
        txtSip2.ID = "txtSip2";
        txtSip2.MaxLength = 7;
        txtSip2.Attributes["style"] = "text-align: center";
        txtSip2.Width = new Unit(58d, UnitType.Pixel);
        txtSip2.CausesValidation = true;
        txtSip2.TextChanged += new EventHandler(txtSip2_TextChanged);

        RegularExpressionValidator1 = new RegularExpressionValidator();
        RegularExpressionValidator1.ID = "RegularExpressionValidator1";
        RegularExpressionValidator1.ControlToValidate = "txtSip2";
        RegularExpressionValidator1.ErrorMessage = "* Introduzca los dígitos del SIP (Ej. 1234567, 12345, ...)";
        RegularExpressionValidator1.Attributes["style"] = "font-weight: 700; font-style: italic";
        RegularExpressionValidator1.ValidationExpression = "([0-9]{4,7})";

        Button1 = new Button();
        Button1.ID = "Button1";
        Button1.Font.Bold = true;
        Button1.Text = "Buscar";
        Button1.Width = new Unit(90d, UnitType.Pixel);
        Button1.Click += new EventHandler(Button1_Click);

        lblUser = new Label();
        lblUser.ID = "lblUser";
        lblUser.Visible = false;

        lblPass = new Label();
        lblPass.ID = "lblPass";
        lblPass.Visible = false;

        lblAviso = new Label();
        lblAviso.ID = "lblAviso";
        lblAviso.Attributes["style"] = "font-weight: 700; font-style: italic; color: #FF0000; text-align: left";

        HyperLink1 = new HyperLink();
        HyperLink1.ID = "HyperLink1";
        HyperLink1.ImageUrl = "~/Flecha.gif";
        HyperLink1.NavigateUrl = "~/Default.aspx";
        HyperLink1.Text = "Atrás";

        form1.Controls.Add(new LiteralControl("\r\n    <table>\r\n        <tr>\r\n            <td colspan=\"2\">\r\n                "));
        form1.Controls.Add(lblEstaUd);
        form1.Controls.Add(new LiteralControl("\r\n                "));
        form1.Controls.Add(lblLogueado);
        form1.Controls.Add(new LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"style7\">\r\n                SIP:</td>\r\n                <td>\r\n                    "));
        form1.Controls.Add(txtSip2);
        form1.Controls.Add(new LiteralControl("\r\n                &nbsp;&nbsp;\r\n                "));
        form1.Controls.Add(RegularExpressionValidator1);
        form1.Controls.Add(new LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"style7\">\r\n                    &nbsp;</td>\r\n                <td>\r\n                    "));
        form1.Controls.Add(Button1);
        form1.Controls.Add(new LiteralControl("\r\n                "));
        form1.Controls.Add(lblUser);
        form1.Controls.Add(new LiteralControl("\r\n                "));
        form1.Controls.Add(lblPass);
        form1.Controls.Add(new LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td colspan=\"2\">\r\n                    "));
        form1.Controls.Add(lblAviso);
        form1.Controls.Add(new LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td colspan=\"2\">\r\n                "));
        form1.Controls.Add(HyperLink1);
        form1.Controls.Add(new LiteralControl("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    "));

        Controls.Add(form1);

        Controls.Add(new LiteralControl("\r\n<p>\r\n    &nbsp;</p>\r\n<p>\r\n    &nbsp;</p>\r\n<p>\r\n    &nbsp;</p>\r\n<p>\r\n    &nbsp;</p>\r\n<p>\r\n    &nbsp;</p>\r\n<p>\r\n    &nbsp;</p>\r\n<p>\r\n    &nbsp;</p>\r\n<p>\r\n    &nbsp;</p>\r\n</body>\r\n</html>\r\n"));
    }
}
