/*
 * Restricts a people-search page to directory users in one group, sends the entered criteria to a
 * search web service and shows the matches in a sortable, paged grid. Page_Load copies credentials
 * from Context.Items into labels on the first request and checks them against the directory on
 * every request, including postbacks. Any failure or missing membership redirects to Denied.aspx.
 * Button1_Click validates the date fields, logs the query and stores the service's raw XML answer
 * in txtResp, so sorting and paging rebuild the table through Order_And_Page from that text
 * instead of searching again. Selecting a row fetches its detail and transfers to Resultado.aspx.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Web;
using System.Web.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.DirectoryServices;
using System.Data.Sql; 
using System.Data.SqlClient;
using System.Net.Sockets;

public partial class _Default : System.Web.UI.Page
{
    /// <summary>
    /// Binds to the directory with the given credentials. Reading NativeObject forces the bind, so
    /// a wrong user or password throws here. Both catch clauses turn that into a false result
    /// instead of passing the exception to Page_Load.
    /// </summary>
    public bool IsAuthenticated(string srvr, string usr, string pwd)
    {
        bool authenticated = false;
        try
        {
            DirectoryEntry entry = new DirectoryEntry(srvr, usr, pwd);
            object nativeObject = entry.NativeObject;
            authenticated = true;
        }
        // Do nothing on failure
        catch (DirectoryServicesCOMException) { }
        catch (Exception) { }
        return authenticated;
    }

    /// <summary>
    /// Replaces each character that has meaning in an LDAP filter with a backslash and its two hex
    /// digits, so the account name matches literally. For example, a*b becomes a\2ab.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in value)
        {
            switch (c)
            {
                // Each input character is visited once, so the backslash that an escape adds is
                // never escaped again.
                case '\\': sb.Append("\\5c"); break;
                case '*': sb.Append("\\2a"); break;
                case '(': sb.Append("\\28"); break;
                case ')': sb.Append("\\29"); break;
                case '\0': sb.Append("\\00"); break;
                default: sb.Append(c); break;
            }
        }
        return sb.ToString();
    }



    /// <summary>
    /// Página de entrada a la aplicación con autentificación integrada en el AD
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        
        Title = "Búsqueda en TRIADA";
        // The label values set below are carried across postbacks in view state, which this call
        // asks ASP.NET to encrypt.
        this.RegisterRequiresViewStateEncryption();
        string ipAddr = Context.Request.UserHostAddress;
        // Context.Items only lives for the request that filled it, such as a Server.Transfer to
        // this page. On postbacks the labels restore the credentials from view state, so they must
        // not be overwritten here.
        if (IsPostBack == false) 
        {
        lblUser.Text = Convert.ToString(this.Context.Items["user"]); 
        lblPass.Text = Convert.ToString(this.Context.Items["pass"]);  
        }

        string m_User = lblUser.Text;
        string m_Password = lblPass.Text;
        //Tratamos de autentificar y si estamos dentro del grupo envamos la pantalla de búsqueda. Si no lo está mandamos
        //la página de denegado.

        try
        {
            // This check runs on every request, so sort, page, search and select events only
            // follow a successful bind with the stored credentials.
            if (IsAuthenticated("LDAP://ldap.example", m_User, m_Password))
            {
                //Preguntamos si el usuario pertenece al grupo.BuscaTriada
                DirectoryEntry dirEntry = new DirectoryEntry("LDAP://ldap.example", m_User, m_Password, AuthenticationTypes.Secure);

                DirectorySearcher dirSearcher = new DirectorySearcher(dirEntry);
                // The account name is escaped before it goes into the filter. Only memberof is
                // loaded, so the result carries just the group list.
                dirSearcher.Filter = "samaccountname=" + EscapeLdapFilterValue(m_User);  
                dirSearcher.PropertiesToLoad.Add("memberof");
                SearchResult res1 = dirSearcher.FindOne();
         
                bool bExiste = false;
        
                // Checks every value of every loaded property for a distinguished name starting
                // with CN=BuscaTriada, and the trailing comma stops a group such as BuscaTriadaX
                // from matching. If the account is not found, res1 is null, and the outer catch
                // sends the user to the denial page.
                foreach (string key in res1.Properties.PropertyNames)
                {
                    for (int i = 0; i < res1.Properties[key].Count; i++)
                    { if (res1.Properties[key][i].ToString().StartsWith("CN=BuscaTriada,"))
                        {
                            bExiste = true;
                        }
                }
                }
                bool bOK = true;
                // A user outside the group is logged with address and user name, upper-cased like
                // every log entry, and then sent to the denial page.
                if (bExiste == false) //Denegamos el acceso
                {
                    string p_Log = string.Empty;
                    p_Log = "[" + DateTime.Now.ToString() + "]";
                    p_Log = p_Log + " >>> NO PERTENECE AL GRUPO 'BUSCATRIADA' <<<"; 
                    p_Log = p_Log + " IP request: " + ipAddr;
                    p_Log = p_Log + " User: " + m_User;
                    StreamWriter objStreamWriter = new StreamWriter("C:\\Inetpub\\wwwroot\\PruebasSip\\Logs\\BuscaTriada_Log.txt", true, System.Text.Encoding.Default);
                    objStreamWriter.WriteLine(p_Log.ToUpper());
                    objStreamWriter.Close();
                    Response.Redirect("~/Denied.aspx");
                    bOK = false;
                    return;
                }

                if (bOK == true)
                {
                    //Obtenemos el nombre del usuario
                    dirSearcher.PropertiesToLoad.Remove("memberof");
                    // The same searcher is reused with memberof swapped for displayname, and the
                    // search is repeated to get the name shown in lblLogueado. If several values
                    // come back, the last one wins.
                    dirSearcher.PropertiesToLoad.Add("displayname");
                    res1 = dirSearcher.FindOne();
                    foreach (string key in res1.Properties.PropertyNames)
                    {
                        for (int i = 0; i < res1.Properties[key].Count; i++)
                        {
                            if (key == "displayname")
                                lblLogueado.Text = res1.Properties[key][i].ToString();
                        }
                    }
                }
            }
            else
            {
                // A failed bind is logged the same way as a missing membership before the
                // redirect.
                string p_Log = string.Empty;
                p_Log = "[" + DateTime.Now.ToString() + "]";
                p_Log = p_Log + " >>> NO AUTENTIFICADO <<<";
                p_Log = p_Log + " IP request: " + ipAddr;
                p_Log = p_Log + " User: " + m_User;
                StreamWriter objStreamWriter = new StreamWriter("C:\\Inetpub\\wwwroot\\PruebasSip\\Logs\\BuscaTriada_Log.txt", true, System.Text.Encoding.Default);
                objStreamWriter.WriteLine(p_Log.ToUpper());
                objStreamWriter.Close();
                Response.Redirect("~/Denied.aspx");
                return;

            }
        } //try
        catch (Exception)
        {
            // Any exception during the checks ends at the denial page.
            Response.Redirect("~/Denied.aspx");
            return;
        }

        // Focus goes to the SIP box only after both checks pass.
        SetFocus(txtSip);
    } //Page_Load

    /// <summary>
    /// Preparar la salida ordenada
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GridView1_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
    {
        // The clicked column's expression is kept in lblExprOrd, so later paging keeps this order.
        // The table is rebuilt from the stored XML rather than from a new search.
        lblExprOrd.Text = e.SortExpression;
        EventArgs ea = new EventArgs();
        Order_And_Page(this, ea);
    }
    
    
    
    /// <summary>
    /// Buscar el botón y aqui mostramos los resultados
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {

        string m_User = lblUser.Text;
        string m_Password = lblPass.Text;
        // A new search resets the order to the SIP column and the grid to its first page.
        lblExprOrd.Text = "Numero SIP";
        lblPagInd.Text = "0";

        //Controlar que estén cumplimentados los campos más críticos
        lblAviso.Text = string.Empty; 
        lblCuenta.Text = "";
      
        // At least one of these fields must be filled. Day and month alone do not count, since
        // they are cleared below when no year is given.
        if (txtSip.Text.Length == 0 && txtNif.Text.Length == 0 && txtNombre.Text.Length == 0 && txtApellido1.Text.Length == 0 && txtApellido2.Text.Length == 0 && txtAnyo.Text.Length == 0)
        {
            lblAviso.Text = "Ningún criterio de búsqueda ha sido especificado.";
            return;
        }

        // A day without both month and year, or a month without a year, is cleared rather than
        // rejected, and the search runs on the other fields. For example, day 5 and month 3 with
        // no year search with all three date boxes empty.
        if (txtDia.Text.Length > 0)
        {
            if (txtMes.Text.Length == 0 || txtAnyo.Text.Length == 0)
            {
                txtDia.Text = "";
            }
        }


        if (txtMes.Text.Length > 0 )
        {
            if (txtAnyo.Text.Length == 0 )
            {
                txtMes.Text = "";

            }
        }

        int i_Anyo = 0; 
        int i_Mes = 0;
        int i_Dia = 0;
        int i_DiasMesFeb = 0;

        // Date parts are checked in the order year, month, day, and each step runs only when the
        // previous part is present. Any integer year passes.
        if (txtAnyo.Text.Length > 0)
        {
            if (!int.TryParse(txtAnyo.Text, out i_Anyo))
            {
                lblAviso.Text = "Fecha incorrecta.";
                return;
            }
            if (txtMes.Text.Length > 0)
            {
                int.TryParse(txtMes.Text, out i_Mes); //Si no es un número queda a 0 y se rechaza abajo
                if (i_Mes < 1 || i_Mes > 12)
                {
                    lblAviso.Text = "Fecha incorrecta.";
                    return;
                }
                if (txtDia.Text.Length > 0)
                {
                    int.TryParse(txtDia.Text, out i_Dia); //Si no es un número queda a 0 y se rechaza abajo
                    if (i_Dia < 1 || i_Dia > 31)
                    {
                        lblAviso.Text = "Fecha incorrecta.";
                        return;
                    }
                    //Abril, junio, septiembre y noviembre
                    switch (i_Mes)
                    {
                        // Months with 30 days reject day 31, which the range check above allowed.
                        case 4:
                        case 6:
                        case 9:
                        case 11:
                            {
                                if (i_Dia > 30)
                                {
                                    lblAviso.Text = "Fecha incorrecta.";
                                    return;
                                }
                            }
                            break;
                    }
                    //Febrero
                    if (i_Mes == 2)
                    {
                        // A century year is a leap year only when it is divisible by 400. For
                        // example, 1900 gives 28 and rejects day 29, 2000 and 2024 give 29, and
                        // 2023 gives 28.
                        i_DiasMesFeb = 28;
                        if (i_Anyo % 100 == 0 && i_Anyo % 400 != 0) 
                        { i_DiasMesFeb = 28; }
                        else if (i_Anyo % 4 == 0) 
                        { i_DiasMesFeb = 29; }
                        else 
                        { i_DiasMesFeb = 28; }

                        if (i_Dia > i_DiasMesFeb)
                        {
                            lblAviso.Text = "Fecha incorrecta.";
                            return;
                        }
                    }
                }
            }
        }

        //Guardamos en log la búsqueda.
        string ipAddr = HttpContext.Current.Request.UserHostAddress;
        string p_Log = string.Empty;
        // The search is logged before the service call, so failed calls are recorded too. The date
        // boxes appear as sent, after the clearing above.
        p_Log = "[" + DateTime.Now.ToString() + "]";
        p_Log = p_Log + " IP request: " + ipAddr;
        p_Log = p_Log + " User: " + m_User;
        p_Log = p_Log + " ->  SIP=" + txtSip.Text;
        p_Log = p_Log + " NIF=" + txtNif.Text;
        p_Log = p_Log + " NOM=" + txtNombre.Text;
        p_Log = p_Log + " APE1=" + txtApellido1.Text;
        p_Log = p_Log + " APE2=" + txtApellido2.Text;
        p_Log = p_Log + " DIA=" + txtDia.Text;
        p_Log = p_Log + " MES=" + txtMes.Text;
        p_Log = p_Log + " ANYO=" + txtAnyo.Text;
        StreamWriter objStreamWriter = new StreamWriter("C:\\Inetpub\\wwwroot\\PruebasSip\\Logs\\BuscaTriada_Log.txt", true, System.Text.Encoding.Default);
        objStreamWriter.WriteLine(p_Log.ToUpper());
        objStreamWriter.Close();


        BuscaTRIADAwebservice objBusqueda = new BuscaTRIADAwebservice();

        try
        {
            // The service gets the raw text fields plus the credentials held in the labels. Its
            // XML answer is kept in txtResp, which Order_And_Page reads now and on later sort and
            // page postbacks.
            string vRespuesta = objBusqueda.busca_TRIADA(txtSip.Text ,txtNif.Text ,txtNombre.Text, txtApellido1.Text ,txtApellido2.Text, txtDia.Text, txtMes.Text, txtAnyo.Text, lblUser.Text, lblPass.Text);
            //Respuesta de la búsqueda en la caja de texto no visible.
            txtResp.Text = vRespuesta;		}

        catch (Exception)
        {
            //Si fallo lo indicamos y salimos.
            lblAviso.Text = "Fallo en la conexión. Esto puede deberse a que usted no esté autorizado a consultar esta base de datos.";
            return;
        }
        //Preparamos la salida.
        //Visualizaremos el resultado.

        EventArgs ea = new EventArgs();

        {
            // Builds and binds the grid from the answer just stored in txtResp.
            Order_And_Page(this, ea);
        }
        Order_And_Page(this, ea);

    }

    /// <summary>
    /// Salida de la búsqueda.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Order_And_Page(object sender, EventArgs e)
    {
        //Preparamos la salida.
        //Visualizaremos el resultado.
        string vRespuesta = txtResp.Text;

        //Tratamos de si tiene permiso para consultar la base de datos.
        if (vRespuesta == "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.</respuesta>")
        {
            // The service reports a missing permission as this exact text. Any other wording goes
            // on to XML parsing.
            lblAviso.Text = "USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.";
            return;
        }

        // Malformed XML throws here, and this method has no catch around it.
        StringReader stringReader = new StringReader(vRespuesta);
        XPathDocument xpathDoc = new XPathDocument(stringReader);
        XPathNavigator nav = xpathDoc.CreateNavigator();
        DataTable dtbl = new DataTable();
        DataRow drow;
        int pSIP = 0;
        string pNom = string.Empty;
        string pApe1 = string.Empty;
        string pApe2 = string.Empty;
        string pNif = string.Empty;
        string pNumss = string.Empty;
        DateTime pFecnac = new DateTime();

        // Typing SIP as int and birth date as DateTime makes DataView sorting numeric and
        // chronological. The other columns default to string.
        dtbl.Columns.Add("Numero SIP", pSIP.GetType());
        dtbl.Columns.Add("Nombre");
        dtbl.Columns.Add("Apellido 1");
        dtbl.Columns.Add("Apellido 2");
        dtbl.Columns.Add("NIF");
        dtbl.Columns.Add("Fecha de Nacimiento", pFecnac.GetType());
        dtbl.Columns.Add("Numero SS");


        
        int i_conta = 0;
        // Each respuesta/persona element becomes one row. USUARIO must parse with int.Parse and
        // FechaNacimiento with DateTime.Parse under the server culture, or the call throws.
        foreach (XPathNavigator navMenu in nav.Select("respuesta/persona"))
        {
            // Values are reset for each element, so a field missing from one person becomes 0,
            // empty or DateTime.MinValue instead of keeping the previous person's value.
            pSIP = 0;
            pNom = string.Empty;
            pApe1 = string.Empty;
            pApe2 = string.Empty;
            pNif = string.Empty;
            pNumss = string.Empty;
            pFecnac = new DateTime();

            // request the text contained by the XML element


            if (navMenu.SelectSingleNode("USUARIO") != null)
            { pSIP = int.Parse(navMenu.SelectSingleNode("USUARIO").InnerXml); }
            if (navMenu.SelectSingleNode("NOM") != null)
            { pNom = navMenu.SelectSingleNode("NOM").InnerXml; }
            if (navMenu.SelectSingleNode("APE1") != null)
            { pApe1 = navMenu.SelectSingleNode("APE1").InnerXml; }
            if (navMenu.SelectSingleNode("APE2") != null)
            { pApe2 = navMenu.SelectSingleNode("APE2").InnerXml; }
            if (navMenu.SelectSingleNode("FechaNacimiento") != null)
            { pFecnac = DateTime.Parse(navMenu.SelectSingleNode("FechaNacimiento").InnerXml); }
            if (navMenu.SelectSingleNode("NIF") != null)
            { pNif = navMenu.SelectSingleNode("NIF").InnerXml; }
            if (navMenu.SelectSingleNode("NumSS") != null)
            { pNumss = navMenu.SelectSingleNode("NumSS").InnerXml; }


            drow = dtbl.NewRow();
            drow["Numero SIP"] = pSIP;
            drow["Nombre"] = pNom;
            drow["Apellido 1"] = pApe1;
            drow["Apellido 2"] = pApe2;
            drow["NIF"] = pNif;
            drow["Fecha de Nacimiento"] = pFecnac;
            drow["Numero SS"] = pNumss;
 
            dtbl.Rows.Add(drow);

            i_conta ++;

           
        }

        // Only exactly one match uses the singular text. For example, zero gives "Se han
        // encontrado 0 coincidencias."
        if (i_conta == 1)
        {
            lblCuenta.Text = "Se ha encontrado 1 coincidencia.";
        }
        else
        {
            lblCuenta.Text = "Se han encontrado " + i_conta + " coincidencias.";
        }


        
            DataView dataView = new DataView(dtbl);
            // The sort holds a column name, either the default Numero SIP or a grid sort
            // expression.
            dataView.Sort = lblExprOrd.Text;

            XmlDocument oXmld;

            oXmld = new XmlDocument();
            oXmld.LoadXml(vRespuesta);



            grdResultado.DataSource = dataView;
            grdResultado.DataBind();
            grdResultado.AllowPaging = true;

            // lblPagInd holds the page chosen in grdResultado_PageIndexChanging, reset to 0 by a
            // new search. int.Parse needs it to contain digits.
            grdResultado.PageIndex = int.Parse(lblPagInd.Text);
    }

  


    /// <summary>
    /// Salir de la cuadrícula y ver el detalle 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GridView1_SelectedIndexChanging1(object sender, GridViewSelectEventArgs e)
    {
        string m_User = lblUser.Text;
        string m_Password = lblPass.Text;


        string ipAddr = Context.Request.UserHostAddress;
        // Cells[1] is the second cell of the clicked row, so the grid's column layout decides
        // which value is looked up as the SIP.
        string nSIP = grdResultado.Rows[e.NewSelectedIndex].Cells[1].Text;
        //Guardamos en log la búsqueda.
        ipAddr = HttpContext.Current.Request.UserHostAddress;
        string p_Log = string.Empty;
        // The detail lookup is logged with the selected SIP before the service call.
        p_Log = "[" + DateTime.Now.ToString() + "]";
        p_Log = p_Log + " IP request: " + ipAddr;
        p_Log = p_Log + " User: " + m_User;
        p_Log = p_Log + " -> SIP=" + nSIP;
        StreamWriter objStreamWriter = new StreamWriter("C:\\Inetpub\\wwwroot\\PruebasSip\\Logs\\BuscaTriada_Log.txt", true, System.Text.Encoding.Default);
        objStreamWriter.WriteLine(p_Log.ToUpper());
        objStreamWriter.Close();


        BuscaSIPwebservice objBusqueda = new BuscaSIPwebservice();
        string vRespuesta = string.Empty;

        try
        {
            // The permission text is compared exactly, as in Order_And_Page. A failed call shows a
            // retry message instead and leaves the grid as it is.
            vRespuesta = objBusqueda.busca_SIP(nSIP, m_User, m_Password);
            if (vRespuesta == "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.</respuesta>")
            {
                lblAviso.Text = "USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.";
                lblCuenta.Text = "";
                return;
            }
        }
        catch
        {
            vRespuesta = "Error en la conexión. Inténtelo de nuevo más tarde.";
            lblAviso.Text = vRespuesta;
            lblCuenta.Text = string.Empty;
            return;
        }


        StringReader stringReader = new StringReader(vRespuesta);
        // The answer is parsed before the transfer, so malformed XML fails on this page rather
        // than on Resultado.aspx.
        XPathDocument xpathDoc = new XPathDocument(stringReader);

        grdResultado.Visible = false;

        //Crear una variable y pasarla a la siguiente página para que la lea.
        this.Context.Items.Add("resp", xpathDoc);
        // Context.Items survives Server.Transfer because the transfer stays within the same
        // request. Resultado.aspx can read the parsed document under resp and the raw text under
        // cadenaxml. Passing false clears the form and query string collections for the target
        // page.
        this.Context.Items.Add("cadenaxml", vRespuesta);
        Server.Transfer("Resultado.aspx", false);
    }



    /// <summary>
    /// Paginación del datagrid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdResultado_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Stores the new page index for Order_And_Page, which rebuilds the table with the saved
        // sort order.
        lblPagInd.Text = e.NewPageIndex.ToString();
        EventArgs ea = new EventArgs();
        Order_And_Page(this, ea);
        Order_And_Page(this, ea);
    }

} //end
