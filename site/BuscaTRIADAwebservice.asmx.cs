/*
 * Answers a web-service search over the TRIADA table for callers who bind to the directory with
 * their own credentials and belong to the BuscaTriada group. busca_TRIADA first calls
 * IsAuthenticated, then reads the account's memberof values, and refuses with an XML message if
 * either check fails. Only then does it read connection settings from an XML file and build a
 * parameterized WHERE clause from the non-empty criteria, using letra_nif to add the check letter
 * to a DNI. It logs the query text with the caller's IP and user, fills a DataSet, and returns
 * every outcome, refusals included, as an XML string.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Services;
using System.DirectoryServices;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.XPath;
using System.IO;

/// <summary>
/// Descripción breve de BuscaTRIADAwebservice
/// </summary>
[WebService(Namespace = "BuscaTRIADA", Description = "Funciones utilizadas para la búsqueda en TRIADA.")]
public class BuscaTRIADAwebservice : System.Web.Services.WebService {

    /// <summary>
    /// Returns the check letter for a numeric DNI by indexing the 23-letter table with the
    /// remainder. For example, 12345678 % 23 = 14, and position 14 of the table is 'Z'.
    /// </summary>
    [WebMethod(Description = "Obtiene la letra del NIF a partir de un DNI.")]
    protected string letra_nif(uint dni)
    {
        string letra = "TRWAGMYFPDXBNJZSQVHLCKE"; //23 letras en total

        dni = dni % 23; //cogemos el resto de la división
        // After the modulo the index is always 0..22, so the Int16 conversion cannot overflow and
        // the indexer cannot go out of range.
        letra = letra[Convert.ToInt16(dni)].ToString(); //buscamos la letra en la posición del resto
        return letra;
    }

    /// <summary>
    /// Replaces each backslash, asterisk, parenthesis and NUL with a backslash and its two-digit
    /// hex code, so a user name cannot add wildcards or filter terms to the samaccountname search.
    /// Other characters pass through unchanged.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            switch (c)
            {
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
    /// Returns true only if a bind with these credentials succeeds. Any exception, from the
    /// directory or otherwise, yields false instead of propagating.
    /// </summary>
    public bool IsAuthenticated(string srvr, string usr, string pwd)
    {
        bool authenticated = false;
        try
        {
            DirectoryEntry entry = new DirectoryEntry(srvr, usr, pwd);
            // Constructing a DirectoryEntry does not contact the server. Reading NativeObject
            // forces the actual bind, which throws on bad credentials.
            object nativeObject = entry.NativeObject;  //Sólo para forzar la busqueda en el servidor LDAP
            authenticated = true;
        }
        catch (DirectoryServicesCOMException)
        {

        }
        catch (Exception)
        {

        }
        return authenticated;
    }

    [WebMethod(Description = "Función que devuelve un código XML con todas las coincidencias encontradas en TRIADA para los campos solicitados.</br>(Para los apellidos se puede utilizar el símbolo '%' como carácter comodín)")]
    public string busca_TRIADA(string sip, string dni, string nombre, string apellido1, string apellido2, string dia, string mes, string anyo, string usuario, string contrasenya)
    {
        string source_ip = Context.Request.UserHostAddress;
        string respuesta = string.Empty;

        string usuarioLDAP = usuario;
        string contrasenyaLDAP = contrasenya;

        // Only the LDAP credentials are checked for emptiness here. The search criteria are
        // checked later, after authorization.
        if(usuarioLDAP.Length < 1 || contrasenyaLDAP.Length < 1)
        {
            respuesta = "<respuesta>FALTA ALGÚN PARÁMETRO.</respuesta>";
            StringReader sreader = new StringReader(respuesta);
            XPathDocument respuestaDevuelta = new XPathDocument(sreader);
            return respuestaDevuelta.CreateNavigator().InnerXml;
        }

        //Comprobacion de que pertenece al usuario Grupo LDAP BuscaTriada
        try
        {
            // Authentication is checked twice: once by the plain bind, then by a secure-bind
            // search for the account's group membership. Both must pass before any database work
            // starts.
            if (IsAuthenticated("LDAP://directorio.example", usuarioLDAP, contrasenyaLDAP))
            {
                DirectoryEntry de = new DirectoryEntry("LDAP://directorio.example", usuarioLDAP, contrasenyaLDAP, AuthenticationTypes.Secure);
                DirectorySearcher deSearch = new DirectorySearcher(de);
                deSearch.Filter = "samaccountname=" + EscapeLdapFilterValue(usuarioLDAP);
                deSearch.PropertiesToLoad.Add("memberof");
                // FindOne returns null when no account matches. The Properties access below would
                // then throw, and the outer catch turns that into the generic refusal.
                SearchResult result = deSearch.FindOne();

                Boolean tieneelPermiso = false;

                // Every loaded property value is scanned, and only one that is the group's own DN,
                // starting "CN=BuscaTriada,", grants access.
                foreach (String name in result.Properties.PropertyNames)
                {
                    for (int i = 0; i < result.Properties[name].Count; i++)
                    {
                        if (result.Properties[name][i].ToString().StartsWith("CN=BuscaTriada,"))
                        {
                            tieneelPermiso = true;
                        }
                    }
                }

                if (!tieneelPermiso)
                {
                    string linea_log = string.Empty;
                    linea_log = "[" + System.DateTime.Now + "]";
                    linea_log += " >>> NO PERTENECE AL GRUPO 'BUSCATRIADA' <<<";
                    linea_log = linea_log + " IP request: " + source_ip;
                    linea_log = linea_log + " User: " + usuarioLDAP;
                    linea_log = linea_log.ToUpper();
                    // Each refusal is appended to the shared log file, uppercased, in the system
                    // default encoding.
                    StreamWriter w = new StreamWriter(@"C:\Inetpub\wwwroot\PruebasSip\Logs\BuscaTriadaWS_Log.txt", true, System.Text.Encoding.Default);
                    w.WriteLine(linea_log.ToUpper());
                    w.Close();

                    respuesta = "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.</respuesta>";
                    StringReader sreader = new StringReader(respuesta);
                    XPathDocument respuestaDevuelta = new XPathDocument(sreader);
                    return respuestaDevuelta.CreateNavigator().InnerXml;
                }

            }
            else
            {
                string linea_log = string.Empty;
                linea_log = "[" + System.DateTime.Now + "]";
                linea_log += " >>> NO AUTENTIFICADO <<<";
                linea_log = linea_log + " IP request: " + source_ip;
                linea_log = linea_log + " User: " + usuarioLDAP;
                linea_log = linea_log.ToUpper();
                StreamWriter w = new StreamWriter(@"C:\Inetpub\wwwroot\PruebasSip\Logs\BuscaTriadaWS_Log.txt", true, System.Text.Encoding.Default);
                w.WriteLine(linea_log.ToUpper());
                w.Close();

                respuesta = "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS. (!Auth)</respuesta>";
                StringReader sreader = new StringReader(respuesta);
                XPathDocument respuestaDevuelta = new XPathDocument(sreader);
                return respuestaDevuelta.CreateNavigator().InnerXml;
            }
        }
        catch (Exception)
        {
            respuesta = "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.</respuesta>";
            StringReader sreader = new StringReader(respuesta);
            XPathDocument respuestaDevuelta = new XPathDocument(sreader);
            return respuestaDevuelta.CreateNavigator().InnerXml;
        }
        //FIN DE PERMISOS

        DataSet respuesta_ds = new DataSet("respuesta");
        SqlConnection conxion = new SqlConnection();

        string datasource = string.Empty;
        string initialcatalog = string.Empty;
        string userid = string.Empty;
        string password = string.Empty;

        // The XmlResolver is set to null so the configuration file cannot pull in external
        // entities or DTDs while loading.
        XmlTextReader myXmlR = new XmlTextReader(@"C:\Inetpub\wwwroot\PruebasSip\Conexion\conexion.xml");
        myXmlR.XmlResolver = null;
        XmlDocument myXmlD = new XmlDocument();
        myXmlD.Load(myXmlR);
        XPathDocument configDoc = new XPathDocument(new XmlNodeReader(myXmlD));
        XPathNavigator navigator = configDoc.CreateNavigator();

        XPathNavigator nav;
        // Settings whose element is missing stay as empty strings and are still concatenated into
        // the connection string.
        if (navigator.SelectSingleNode("conexion/datasource") != null)
        {
            nav = navigator.SelectSingleNode("conexion/datasource");
            datasource = nav.InnerXml;
        }
        if (navigator.SelectSingleNode("conexion/initialcatalog") != null)
        {
            nav = navigator.SelectSingleNode("conexion/initialcatalog");
            initialcatalog = nav.InnerXml;
        }
        if (navigator.SelectSingleNode("conexion/userid") != null)
        {
            nav = navigator.SelectSingleNode("conexion/userid");
            userid = nav.InnerXml;
        }
        if (navigator.SelectSingleNode("conexion/password") != null)
        {
            nav = navigator.SelectSingleNode("conexion/password");
            password = nav.InnerXml;
        }
        conxion.ConnectionString = "Data Source=" + datasource + ";Initial Catalog=" + initialcatalog + ";User Id=" + userid + ";Password=" + password;

        // At least one of sip, dni, nombre, both surnames or anyo must be non-empty. Day and month
        // alone do not count as a criterion. Each criterion appends a clause ending in " AND ",
        // which is trimmed later.
        if(sip.Length > 0 || dni.Length > 0 || nombre.Length > 0 || apellido1.Length > 0 || apellido2.Length > 0 || anyo.Length > 0)
        {
            string query_TRIADA = "SELECT * FROM [TRIADA] WHERE (";
            SqlCommand comando = new SqlCommand();

            if(sip.Length > 0)
            {
                query_TRIADA += "([USUARIO] = @sip) AND ";
                comando.Parameters.AddWithValue("@sip", sip);
            }

            if(dni.Length > 0)
            {
                int dni_valor = 0;
                //casos extraños de DNI con letra delante.
                if(dni[0] == 'X' || dni[0] == 'x')
                {
                    string dni_toint = dni.Substring(1);
                    dni_valor = Convert.ToInt32(dni_toint);
                }
                else if (dni[0] == 'Y' || dni[0] == 'y')
                {
                    // A leading Y becomes a leading 1, and a leading Z a leading 2, before the letter
                    // is computed, so Y1234567 is computed from 11234567. A leading X is simply
                    // dropped.
                    string dni_toint = "1" + dni.Substring(1);
                    dni_valor = Convert.ToInt32(dni_toint);
                }
                else if (dni[0] == 'Z' || dni[0] == 'z')
                {
                    string dni_toint = "2" + dni.Substring(1);
                    dni_valor = Convert.ToInt32(dni_toint);
                }
                //casos normales de DNI
                else
                {
                    dni_valor = Convert.ToInt32(dni);
                }
                string letra = letra_nif((uint)dni_valor);
                // The original text, prefix included, is kept and the computed letter appended.
                // X1234567 is therefore searched as X1234567 plus its letter, and the comparison
                // is made in uppercase.
                string complete_dni = dni + letra;
                query_TRIADA += "([NIF] LIKE @nif) AND ";
                comando.Parameters.AddWithValue("@nif", complete_dni.ToUpper());
            }

            if (nombre.Length > 0)
            {
                // The name is wrapped in '%' on both sides for a contains match. The surnames
                // below are passed as given, so the caller's own '%' acts as the wildcard.
                query_TRIADA += "([NOM] LIKE '%' + @nombre + '%') AND ";
                comando.Parameters.AddWithValue("@nombre", nombre.ToUpper());
            }

            if (apellido1.Length > 0)
            {
                query_TRIADA += "([APE1] LIKE @ape1) AND ";
                comando.Parameters.AddWithValue("@ape1", apellido1.ToUpper());
            }

            if(apellido2.Length > 0)
            {
                query_TRIADA += "([APE2] LIKE @ape2) AND ";
                comando.Parameters.AddWithValue("@ape2", apellido2.ToUpper());
            }

            if(anyo.Length > 0)
            {
                // Defaults to 31 as the end of the month range, overridden below for February and
                // the 30-day months. Month values like "1" or "12" keep 31.
                string dia2 = "31";
                // int.Parse throws on a non-numeric year, and that exception is not caught in this
                // method.
                int anyo_int = int.Parse(anyo);

                if(mes.Length > 0)
                {
                    if(dia.Length > 0)
                    {
                        query_TRIADA += "([FechaNacimiento] = @fecha) AND ";
                        // Date parameters are built as text in year-day-month order, for example
                        // 1980-15-03 00:00 for day 15, month 03.
                        comando.Parameters.AddWithValue("@fecha", anyo + "-" + dia + "-" + mes + " 00:00");
                    }
                    else
                    {
                        query_TRIADA += "([FechaNacimiento] >= @fecha_desde) AND ";
                        comando.Parameters.AddWithValue("@fecha_desde", anyo + "-01-" + mes + " 00:00");
                        //Calculamos bisiestos
                        if (mes == "02" || mes == "2")  //febreros
                        {
                            // Century years are leap only when divisible by 400. So 1900 gives 28,
                            // while 2000 and 1996 give 29, and 1997 gives 28.
                            if (anyo_int % 100 == 0 && anyo_int % 400 != 0)
                                dia2 = "28";
                            else if ((anyo_int % 4) == 0)
                                dia2 = "29";
                            else
                                dia2 = "28";
                        }

                        if (mes == "04" || mes == "4" ||
                            mes == "06" || mes == "6" ||
                            mes == "09" || mes == "9" ||
                            mes == "11")    // si es abril o junio o sept o nov --> 30 días
                        {
                            dia2 = "30";
                        }

                        query_TRIADA += "([FechaNacimiento] <= @fecha_hasta) AND ";
                        comando.Parameters.AddWithValue("@fecha_hasta", anyo + "-" + dia2 + "-" + mes + " 00:00");
                    }
                }
                else
                {
                    // With only a year, the range spans the whole year, from day 01 month 01 to
                    // day 31 month 12 in the same year-day-month text order.
                    query_TRIADA += "([FechaNacimiento] >= @fecha_desde) AND ";
                    comando.Parameters.AddWithValue("@fecha_desde", anyo + "-01-01 00:00");
                    query_TRIADA += "([FechaNacimiento] <= @fecha_hasta) AND ";
                    comando.Parameters.AddWithValue("@fecha_hasta", anyo + "-31-12 00:00");
                }
            }

            // Removes the final " AND " (5 characters) left by the last clause added, then closes
            // the parenthesis.
            query_TRIADA = query_TRIADA.Remove(query_TRIADA.Length - 5);
            query_TRIADA += ")";
            //generar logs
            String linea_log = string.Empty;
            linea_log = "["+System.DateTime.Now+"]";
            linea_log = linea_log + " IP request: " + source_ip;
            linea_log = linea_log + " User: " + usuario;
            // Only the parameterized SQL text is logged, not the parameter values.
            linea_log = linea_log + " -> " + query_TRIADA;
            StreamWriter w = new StreamWriter(@"C:\Inetpub\wwwroot\PruebasSip\Logs\BuscaTriadaWS_Log.txt", true, System.Text.Encoding.Default);
            w.WriteLine(linea_log.ToUpper());
            w.Close();

            comando.CommandText = query_TRIADA;
            comando.Connection = conxion;
            SqlDataAdapter miadap = new SqlDataAdapter(comando);
            // The connection is still closed here; Fill opens it for the query and closes it
            // again. The rows go into a table named "persona" inside the "respuesta" dataset.
            miadap.Fill(respuesta_ds, "persona");
            conxion.Close();

            // A dataset named "respuesta" with no rows serializes to "<respuesta />", which is
            // exactly 13 characters, so this length means no matches.
            if(respuesta_ds.GetXml().Length == 13)
            {
                respuesta = "<respuesta>NO SE HA ENCONTRADO NINGUNA COINCIDENCIA.</respuesta>";
                StringReader sreader = new StringReader(respuesta);
                XPathDocument respuestaDevuelta = new XPathDocument(sreader);
                return respuestaDevuelta.CreateNavigator().InnerXml;
            }

            respuesta = respuesta_ds.GetXml();
            // Passing the XML through XPathDocument and reading InnerXml re-serializes it, so the
            // caller always receives a parsed and rewritten copy.
            StringReader sreader2 = new StringReader(respuesta);
            XPathDocument respuestaDevuelta2 = new XPathDocument(sreader2);
            return respuestaDevuelta2.CreateNavigator().InnerXml;
        }

        // Reached only when every search criterion is empty, after authorization has already
        // succeeded.
        respuesta = "<respuesta>DEBE ESPECIFICAR ALGÚN CRITERIO DE BÚSQUEDA.</respuesta>";
        StringReader sreader3 = new StringReader(respuesta);
        XPathDocument respuestaDevuelta3 = new XPathDocument(sreader3);
        return respuestaDevuelta3.CreateNavigator().InnerXml;
    }
}
