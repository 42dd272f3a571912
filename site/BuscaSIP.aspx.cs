/*
 * Checks on every request that the caller's directory credentials bind and that the account
 * belongs to a group whose entry starts with "CN=BuscaSip,", then shows the account's display
 * name. Any failure writes a log line and redirects to Denied.aspx. The credentials come from
 * Context.Items on the first request and are kept in two invisible labels, whose text survives
 * postbacks in view state. A search sends the typed number and the same credentials to busca_SIP,
 * parses the XML reply, and hands the parsed document and the raw string to Resultado.aspx. Each
 * denial and each search appends an upper-cased line to one log file.
 */
using System;
using System.Xml.XPath;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.DirectoryServices;
using System.Text;

public partial class BuscaSIP : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Returns true only when reading NativeObject succeeds, which forces a bind with the given
    /// credentials. Any exception, directory or otherwise, is swallowed and gives false.
    /// </summary>
    public bool IsAuthenticated(string srvr, string usr, string pwd)
    {
        bool authenticated = false;

        try
        {
            DirectoryEntry entry = new DirectoryEntry(srvr, usr, pwd);
            // DirectoryEntry binds lazily, so this read is what actually contacts the server and
            // checks the password.
            object nativeObject = entry.NativeObject;
            authenticated = true;
        }
        catch (DirectoryServicesCOMException)
        {
            // Failed to authenticate. Username and/or password not 
            // valid in the specified domain.

        }
        catch (Exception)
        {
            // Failed to authenticate. 

        }
        return authenticated;
    }


    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Replaces the characters that carry meaning in a search filter with a backslash and two hex
    /// digits, so "a*b" becomes "a\2ab". Null gives an empty string, which makes the filter
    /// "samaccountname=".
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        if (value == null)
        {
            return string.Empty;
        }

        StringBuilder escaped = new StringBuilder();
        foreach (char ch in value)
        {
            switch (ch)
            {
                case '\\': escaped.Append("\\5c"); break;
                case '*': escaped.Append("\\2a"); break;
                case '(': escaped.Append("\\28"); break;
                case ')': escaped.Append("\\29"); break;
                case '\0': escaped.Append("\\00"); break;
                default: escaped.Append(ch); break;
            }
        }
        return escaped.ToString();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = "Búsqueda en SIP";
        // lblUser and lblPass carry the credentials in view state between postbacks.
        this.RegisterRequiresViewStateEncryption();
        string requestIP = this.Context.Request.UserHostAddress;

        // Context.Items lasts one request, so it is read only on first load. Convert.ToString
        // turns a missing item into an empty string.
        if (!IsPostBack)
        {
            lblUser.Text = Convert.ToString(this.Context.Items["user"]);
            lblPass.Text = Convert.ToString(this.Context.Items["pass"]);
        }

        string user = lblUser.Text;
        string password = lblPass.Text;

        try
        {
            // This runs on postbacks too, so every click binds and checks group membership again.
            if (IsAuthenticated("LDAP://ldap.example", user, password))
            {
                DirectoryEntry entry;
                entry = new DirectoryEntry("LDAP://ldap.example", user, password, AuthenticationTypes.Secure);
                DirectorySearcher mySearcher;

                mySearcher = new DirectorySearcher(entry);
                // The user name is escaped so characters such as '*' or '(' cannot widen or alter
                // the filter.
                mySearcher.Filter = "samaccountname=" + EscapeLdapFilterValue(user);
                mySearcher.PropertiesToLoad.Add("memberof");
                // If no account matches, FindOne gives null, and reading Properties throws into
                // the outer catch, which redirects to Denied.aspx.
                SearchResult result1 = mySearcher.FindOne();

                string info;

                bool isMember;
                isMember = false;

                // Membership holds if any memberof value starts with the group prefix. The match
                // is case-sensitive, so "cn=BuscaSip," would not count.
                foreach (string myKey in result1.Properties.PropertyNames)
                {
                    for (int i = 0; i < result1.Properties[myKey].Count; i++)
                    {
                        info = result1.Properties[myKey][i].ToString();

                        if (info.StartsWith("CN=BuscaSip,"))
                        {
                            isMember = true;
                        }
                    }
                }
                if (!isMember)
                {
                    string stringaLog = string.Empty;
                    stringaLog = "[" + DateTime.Now.ToString() + "]";
                    stringaLog += " >>> NO PERTENECE AL GRUPO 'BUSCASIP' <<<";
                    stringaLog += " IP request: " + requestIP;
                    stringaLog += " User: " + user;
                    // The line is appended to the existing file. The whole line is upper-cased
                    // before writing, user name included.
                    StreamWriter sw = new StreamWriter(@"C:\Inetpub\wwwroot\PruebasSip\Logs\BuscaSip_Log.txt", true, Encoding.Default);
                    sw.WriteLine(stringaLog.ToUpper());
                    sw.Close();

                    Response.Redirect("~/Denied.aspx");
                    return;
                }


                // The same searcher is reused. It swaps the loaded property and searches again to
                // fetch the display name. If several values came back, the last one would win.
                mySearcher.PropertiesToLoad.Remove("memberof");
                mySearcher.PropertiesToLoad.Add("displayname");
                result1 = mySearcher.FindOne();

                foreach (string myKey in result1.Properties.PropertyNames)
                {
                    for (int i = 0; i < result1.Properties[myKey].Count; i++)
                    {
                        if (myKey == "displayname")
                            lblLogueado.Text = result1.Properties[myKey][i].ToString();
                    }
                }
            }
            else
            {
                string stringaLog = string.Empty;
                stringaLog = "[" + DateTime.Now.ToString() + "]";
                stringaLog += " >>> NO AUTENTIFICADO <<<";
                stringaLog += " IP request: " + requestIP;
                stringaLog += " User: " + user;
                StreamWriter sw = new StreamWriter(@"C:\Inetpub\wwwroot\PruebasSip\Logs\BuscaSip_Log.txt", true, Encoding.Default);
                sw.WriteLine(stringaLog.ToUpper());
                sw.Close();

                Response.Redirect("~/Denied.aspx");
                return;
            }
        }
        catch (Exception)
        {
            Response.Redirect("~/Denied.aspx");
            return;
        }

        // Focus is set only on first load, so a postback does not move the cursor.
        if (!IsPostBack)
        {

            SetFocus(txtSip2);
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

        string user = lblUser.Text;
        string password = lblPass.Text;

        // An empty box shows a notice and returns before anything is logged or the service is
        // called.
        if (txtSip2.Text.Length == 0)
        {
            this.lblAviso.Text = "Ningún criterio de búsqueda ha sido especificado.";
            return;
        }

        string requestIP = HttpContext.Current.Request.UserHostAddress;

        string stringaLog = string.Empty;
        stringaLog = "[" + DateTime.Now.ToString() + "]";
        stringaLog += " IP request: " + requestIP;
        stringaLog += " User: " + user;
        stringaLog += " -> SIP=" + txtSip2.Text;
        StreamWriter sw = new StreamWriter(@"C:\Inetpub\wwwroot\PruebasSip\Logs\BuscaSip_Log.txt", true, Encoding.Default);
        sw.WriteLine(stringaLog.ToUpper());
        sw.Close();

        BuscaSIPwebservice servicio = new BuscaSIPwebservice();

        string cadena = txtSip2.Text;
        string resultado = string.Empty;


        System.IO.StringReader sr;


        try
        {
            resultado = servicio.busca_SIP(cadena, user, password);

            // The service reports refusal with this exact string. Any other reply is treated as
            // XML.
            if (resultado == "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.</respuesta>")
            {
                this.lblAviso.Text = "USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.";
                return;
            }

            sr = new System.IO.StringReader(resultado);

            // A reply that is not well-formed XML throws here and ends in the not-found message
            // below.
            XPathDocument doc = new XPathDocument(sr);

            // Server.Transfer keeps the same HttpContext, so these items reach the target page.
            // Passing false drops the posted form and query string.
            Context.Items.Add("resp", doc);
            Context.Items.Add("cadenaxml", resultado);
            this.Server.Transfer("Resultado.aspx", false);

        }
        catch (System.Threading.ThreadAbortException)
        {
            // The transfer ends the request by aborting the thread; Mono does not always raise
            // the abort again at the end of the catch below, and the page would go on.
            throw;
        }
        catch (Exception)
        {
            // Service errors, parse errors and duplicate Context.Items keys all end here with the
            // same message.
            lblAviso.Text = "Número de SIP no encontrado." + "<br>" + "Esto puede deberse a un fallo en la conexión o a que el número de SIP no existe en la base de datos.";
        }
    }
    /// <summary>
    /// Runs the same search when the text changes. Button1_Click reads neither sender nor the event
    /// arguments, so passing null is harmless.
    /// </summary>
    protected void txtSip2_TextChanged(object sender, EventArgs e)
    {
        Button1_Click(this, null);
    }
}
