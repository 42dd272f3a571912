/*
 * Shows one patient's record from an XML response that an earlier handler placed in the request's
 * Context.Items under "resp". On the first load, Page_Load reads each field with a fixed XPath
 * from the document root and joins the pieces into display strings. It HTML-encodes them into
 * labels and keeps the whole XML in a hidden text box that ImageButton1_Click toggles on each
 * postback. formatea_fecha turns a date with year, month and day at fixed positions into a long
 * Spanish date such as "5 de Diciembre de 2021".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;

public partial class Resultado : System.Web.UI.Page
{
    #region Page Methods

    protected void Page_Load(object sender, EventArgs e)
    {
        // The labels and the XML text box are filled only on the first request. Postbacks from the
        // image button rely on view state to keep the values they show.
        if(!IsPostBack)
        {
            // HttpContext.Items lasts for a single request, so "resp" must be stored earlier in
            // this same request. If it is missing, resp is null and the next line throws.
            XPathDocument resp = (XPathDocument)this.Context.Items["resp"];

            XPathNavigator xpdoc = resp.CreateNavigator();

            // InnerXml of the root navigator gives the markup of the whole response, which is what
            // the toggle reveals.
            string xml = resp.CreateNavigator().InnerXml;

            txtCodigoXML.Text = xml;

            XPathNavigator nod;

            // Declaración de valores
            string ap1 = string.Empty, ap2 = string.Empty, nomb = string.Empty, nif = string.Empty, sexo = string.Empty, nsip = string.Empty, cip = string.Empty, nuss = string.Empty;
            // Each piece starts out empty, so a missing element leaves a blank part instead of
            // null. Appending to an empty string then just yields the node's value.
            string fena = string.Empty, lona = string.Empty, prna = string.Empty, pana = string.Empty, tiv = string.Empty, calle = string.Empty, espe = string.Empty;
            string copo = string.Empty, tele = string.Empty, loc = string.Empty, prv = string.Empty, clm = string.Empty, hosp = string.Empty, cent = string.Empty;
            string medic = string.Empty, esp = string.Empty, fact = string.Empty;


            #region Datos del paciente

            //Apellido 1
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/ape1") != null)
            {
                // Each field is looked up twice, once to test it and once to read it.
                // SelectSingleNode returns the first match only, so repeated elements other than
                // tele are ignored.
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/ape1");

                ap1 += nod.Value;
            }

            //Apellido 2
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/ape2") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/ape2");

                ap2 += nod.Value;
            }

            //Nombre
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/nomb") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/nomb");

                nomb += nod.Value;
            }

            //NIF
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/nif") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/nif");

                nif += nod.Value;
            }

            //Sexo
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/sexo") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/sexo");

                sexo += nod.Value;
            }

            //NSIP
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/nsip") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/nsip");

                nsip += nod.Value;
            }

            //CIP
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/cip") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/cip");

                cip += nod.Value;
            }

            //NUSS
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/acre/nuss") != null)
            {
                // The social security number is read from the acre branch, while the other
                // identity fields come from iden.
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/acre/nuss");

                nuss += nod.Value;
            }

            //Fecha nacimiento
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/fena") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/fena");

                fena += nod.Value;
            }

            //Lugar nacimiento
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/lona/nomb") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/lona/nomb");

                // The birthplace parts carry their own separators, so a missing part also drops
                // its separator. For example, town "Elche", province "Alicante" and country
                // "España" join into "Elche (Alicante) - España".
                lona = lona + nod.Value + " ";
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/prna/nomb") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/prna/nomb");

                prna = prna + "("+ nod.Value + ") - ";
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/iden/pana/nomb") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/iden/pana/nomb");

                pana += nod.Value;
            }

            //Dirección
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/cal/calcod/tiv") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/cal/calcod/tiv");

                tiv += nod.Value;
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/cal/calcod/nomb") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/cal/calcod/nomb");

                calle += nod.Value;
            }
            // Number, floor and door are joined with " - ". Floor and door always add the
            // separator first, so number "12", floor "3" and door "B" give "12 - 3 - B". Without a
            // number, the result starts with " - ".
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/espe/nume") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/espe/nume");

                espe += nod.Value;
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/espe/piso") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/espe/piso");

                espe = espe + " - " + nod.Value;
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/espe/prta") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/espe/prta");

                espe = espe + " - " + nod.Value;
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/copo") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/copo");

                copo += nod.Value;
            }
            // All tele elements are collected, not just the first. Each value is encoded here and
            // followed by <br/>, because the label later receives this string without encoding, so
            // the line-break markup must stay intact.
            foreach (XPathNavigator nav in xpdoc.Select("msg_respuesta/usu/loca/tele"))
            {
                tele = tele + HttpUtility.HtmlEncode(nav.Value) + "<br/>";
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/loc/loc_nomb") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/loc/loc_nomb");

                loc += nod.Value;
            }

            if (xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/prv/nomb") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/loca/dirRes/prv/nomb");

                prv += nod.Value;
            }

            //Asignación
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/asig/clm") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/asig/clm");

                clm += nod.Value;
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/asig/hos/nomb") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/asig/hos/nomb");

                hosp += nod.Value;
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/asig/cen/nomb") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/asig/cen/nomb");

                cent += nod.Value;
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/asig/pro/noap") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/asig/pro/noap");

                medic += nod.Value;
            }
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/asig/pro/desc") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/asig/pro/desc");

                esp += nod.Value;
            }

            //Fecha ACT
            if (xpdoc.SelectSingleNode("msg_respuesta/usu/misc/fact") != null)
            {
                nod = xpdoc.SelectSingleNode("msg_respuesta/usu/misc/fact");

                fact += nod.Value;
            }    
            #endregion

            #region Asignación de campos
            // The name is shown as "ap1 ap2, nomb". If every part is missing, the title is " , ".
            Title = HttpUtility.HtmlEncode(ap1 + " " + ap2 + ", " + nomb);

            lblApellidosNombrer.Text = HttpUtility.HtmlEncode(ap1 + " " + ap2 + ", " + nomb);
            lblNIFr.Text = HttpUtility.HtmlEncode(nif);
            // The sex code must match exactly: "M" shows the female symbol and "H" the male
            // symbol. Any other value, including lowercase letters, leaves the label empty.
            if (sexo == "M")
                lblSexor.Text = "    ♀";
            else if (sexo == "H")
                lblSexor.Text = "    ♂";
            else
                lblSexor.Text = "";
            lblSIPr.Text = HttpUtility.HtmlEncode(nsip);
            lblCIPr.Text = HttpUtility.HtmlEncode(cip);
            lblSSr.Text = HttpUtility.HtmlEncode(nuss);
            // The date is converted before it is encoded, and ToUpper affects the whole text. For
            // example, "1980-03-01" becomes "1 de Marzo de 1980" and then "1 DE MARZO DE 1980".
            // The update date below keeps its mixed case.
            lblFechaNacr.Text = HttpUtility.HtmlEncode(formatea_fecha(fena).ToUpper());
            lblLugarNacr.Text = HttpUtility.HtmlEncode(lona + prna + pana);
            lblDomicilior.Text = HttpUtility.HtmlEncode(tiv + " " + calle + ", " + espe);
            // The separators are always added, so a record with no postcode, town or province
            // shows " -  ()".
            lblCPProvr.Text = HttpUtility.HtmlEncode(copo + " - " + loc + " (" + prv + ")");
            lblTelefonor.Text = tele;
            lblClavMedr.Text = HttpUtility.HtmlEncode(clm);
            lblHospitalr.Text = HttpUtility.HtmlEncode(hosp);
            lblCentror.Text = HttpUtility.HtmlEncode(cent);
            lblMedicor.Text = HttpUtility.HtmlEncode(medic);
            lblEspecialidadr.Text = HttpUtility.HtmlEncode(esp);
            lblActr.Text = HttpUtility.HtmlEncode(formatea_fecha(fact));
            // The box is filled above but starts hidden, so its text is kept in view state for the
            // button to reveal later.
            txtCodigoXML.Visible = false;
            #endregion

        }
    }
    /// <summary>
    /// Each click flips the XML box between shown and hidden. The name label's text is still
    /// available after the postback, even though Page_Load skips it.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        txtCodigoXML.Visible = !txtCodigoXML.Visible;
        // Page_Load sets Title only on the first request, so it is set again here from the name
        // label on each click.
        Title = lblApellidosNombrer.Text;
        SetFocus(txtCodigoXML);
    }
    #endregion Page Methods
    #region Other Methods

	/// <summary>
	/// Expects the year at positions 0-3, the month at 5-6 and the day at 8-9. The characters
	/// between them and anything after position 9, such as a time part, are ignored. A null input
	/// returns an empty string, and an input shorter than 10 characters is returned unchanged.
	/// </summary>
	protected string formatea_fecha(string fecha_orig)
    {
        if (fecha_orig == null || fecha_orig.Length < 10)
            return fecha_orig ?? string.Empty;

        string anyo = fecha_orig.Substring(0, 4);
        string mes = fecha_orig.Substring(5, 2);
        string dia = fecha_orig.Substring(8, 2);

        string ValorMes = string.Empty;

        string ValorDia = string.Empty;

        // A month outside "01" to "12" leaves the name empty, so "2020-13-05" gives "5 de  de
        // 2020".
        switch (mes)
        {
            case "01": ValorMes = "Enero"; break;
            case "02": ValorMes = "Febrero"; break;
            case "03": ValorMes = "Marzo"; break;
            case "04": ValorMes = "Abril"; break;
            case "05": ValorMes = "Mayo"; break;
            case "06": ValorMes = "Junio"; break;
            case "07": ValorMes = "Julio"; break;
            case "08": ValorMes = "Agosto"; break;
            case "09": ValorMes = "Septiembre"; break;
            case "10": ValorMes = "Octubre"; break;
            case "11": ValorMes = "Noviembre"; break;
            case "12": ValorMes = "Diciembre"; break;
        }

        // Only one leading zero is removed: "07" becomes "7", while "10" stays "10".
        if (dia[0] == '0')
        {
            ValorDia = dia[1].ToString();
        }
        else
            ValorDia = dia;

        // For example, "2021-12-05T10:00" returns "5 de Diciembre de 2021".
        return ValorDia + " de " + ValorMes + " de " + anyo;
    }
    #endregion Other Methods
}
