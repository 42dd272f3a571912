/*
 * Answers a SIP-number lookup as an ASMX web service, but only for callers who pass a directory
 * check. busca_SIP first binds to an LDAP directory with the caller's credentials through
 * IsAuthenticated. It then searches for the user's memberof values with those credentials and
 * requires a group DN. Each rejection or accepted query is appended to a local text log. An
 * accepted query is wrapped by peticionXML into a fixed XML request, which TestPeticion posts over
 * HTTP, returning the reply as XML text; rejections return a short respuesta element instead.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.DirectoryServices;
using System.IO;
using System.Text;
using System.Net;
using System.Xml.XPath;
using System.Security;

[WebService(Namespace = "BuscaSIP", Description = "Funciones utilizadas para la búsqueda en SIP.")]
public class BuscaSIPwebservice : System.Web.Services.WebService
{
	/// <summary>
	/// Returns true only if the directory accepts the bind; any exception, of either caught kind,
	/// leaves the result false.
	/// </summary>
	public bool IsAuthenticated(string srvr, string usr, string pwd)
	{
		bool authenticated = false;
		try
		{
			DirectoryEntry directoryEntry = new DirectoryEntry(srvr, usr, pwd);
			// Reading NativeObject forces the actual bind, so bad credentials or an unreachable
			// server throw here rather than at construction.
			object nativeObject = directoryEntry.NativeObject;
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

	/// <summary>
	/// Builds a request with a fixed header that asks for nine data blocks. SecurityElement.Escape
	/// turns XML special characters in nsip into entities, so the value stays inside the nsip
	/// element; for example, "1&lt;2" becomes "1&amp;lt;2".
	/// </summary>
	[WebMethod(Description="Crea la petición XML a enviar a partir del número de SIP que queremos consultar.")]
	protected string peticionXML(string nsip)
	{
		return "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><mensaje_peticion xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><msg_cab><conexion><aplicacion>YOUR_APP_ID</aplicacion><centro>99999</centro><IP>0.0.0.0</IP><msg_num>String</msg_num><msg_dat>2001-09-11T09:30:47</msg_dat><usuario><usua_key>YOUR_USER_KEY</usua_key><usua_nom>String</usua_nom><usua_ape1>String</usua_ape1><usua_ape2>String</usua_ape2><usua_centro>99999</usua_centro><usua_centro_descripcion>String</usua_centro_descripcion></usuario></conexion><servicio><nombre>ubu_nsip</nombre></servicio></msg_cab><cuerpo><retorno><nombre>funcioneval</nombre></retorno><nsip>"
			+ SecurityElement.Escape(nsip)
			+ "</nsip><bloque>IDEN</bloque><bloque>LOCA</bloque><bloque>ACRE</bloque><bloque>ASIG</bloque><bloque>TARJ</bloque><bloque>EXPE</bloque><bloque>BAJA</bloque><bloque>MISC</bloque><bloque>INCI</bloque></cuerpo></mensaje_peticion>";
	}

	[WebMethod(Description="Conecta con la base de datos del SIP y devuelve un documento XML con los datos solicitados.")]
	protected string TestPeticion(string peticion)
	{
		// The XML is sent as the value of a form field named pdi_xml.
		peticion = "pdi_xml=" + peticion;
		// ISO-8859-1 matches the encoding declared in the request's XML prologue and is used both
		// to encode the body and to decode the reply.
		Encoding encoding = Encoding.GetEncoding("iso-8859-1");
		byte[] bytes = encoding.GetBytes(peticion);
		HttpWebRequest httpWebRequest = WebRequest.Create("http://sip.example/pls/tarjeta/wusu.directo_web") as HttpWebRequest;
		httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
		httpWebRequest.Method = "POST";
		// ContentLength is the encoded byte count, which equals the character count only because
		// this encoding maps each character to one byte.
		httpWebRequest.ContentLength = bytes.Length;
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		Stream requestStream = httpWebRequest.GetRequestStream();
		requestStream.Write(bytes, 0, bytes.Length);
		requestStream.Close();
		HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
		Stream responseStream = httpWebResponse.GetResponseStream();
		StreamReader streamReader = new StreamReader(responseStream, encoding);
		XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
		xmlReaderSettings.DtdProcessing = DtdProcessing.Parse;
		// With no resolver, DTDs in the reply are parsed but nothing external they point to is
		// fetched.
		xmlReaderSettings.XmlResolver = null;
		XPathDocument xPathDocument = new XPathDocument(XmlReader.Create(streamReader, xmlReaderSettings));
		// XPathDocument has already read the whole reply, so closing the response here does not
		// cut the data short.
		httpWebResponse.Close();
		XPathNavigator xPathNavigator = xPathDocument.CreateNavigator();
		return xPathNavigator.InnerXml;
	}

	[WebMethod(Description="Función que dado un número de SIP, envía la petición en código XML para así recibir, también en código XML la respuesta por parte de la base de datos del SIP, incluyendo ésta toda la información solicitada en la petición.")]
	public string busca_SIP(string SIP, string usuario, string contrasenya)
	{
		// The client address is used only in log lines.
		string address = Context.Request.UserHostAddress;
		string respuesta = string.Empty;
		// A null or empty user or password skips the directory entirely and gives the
		// missing-parameter reply.
		if (!string.IsNullOrEmpty(usuario) && !string.IsNullOrEmpty(contrasenya))
		{
			try
			{
				if (IsAuthenticated("LDAP://directorio.example", usuario, contrasenya))
				{
					// The search runs under the same credentials that just passed the bind check,
					// with secure authentication.
					DirectoryEntry entry = new DirectoryEntry("LDAP://directorio.example", usuario, contrasenya, AuthenticationTypes.Secure);
					DirectorySearcher directorySearcher = new DirectorySearcher(entry);
					directorySearcher.Filter = "samaccountname=" + EscapeLdapFilter(usuario);
					directorySearcher.PropertiesToLoad.Add("memberof");
					// If no account matches, FindOne gives null, the loop below throws, and the
					// catch returns the permission reply.
					SearchResult searchResult = directorySearcher.FindOne();
					bool isMember = false;
					// Every returned property value is scanned, not only memberof, and one match
					// is enough.
					foreach (string propertyName in searchResult.Properties.PropertyNames)
					{
						for (int i = 0; i < searchResult.Properties[propertyName].Count; ++i)
						{
							// Only a value that is the group's own DN passes; the comma keeps out
							// longer group names that start with it.
							if (searchResult.Properties[propertyName][i].ToString().StartsWith("CN=BuscaSip,"))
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
						stringaLog = stringaLog + " IP request: " + address;
						stringaLog = stringaLog + " User: " + usuario;
						StreamWriter streamWriter = new StreamWriter("C:\\Inetpub\\wwwroot\\PruebasSip\\Logs\\BuscaSipWS_Log.txt", true, Encoding.Default);
						streamWriter.WriteLine(stringaLog.ToUpper());
						streamWriter.Close();
						respuesta = "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.</respuesta>";
						// Each reply string goes through XPathDocument and comes back as InnerXml,
						// the same shape TestPeticion returns.
						return new XPathDocument(new StringReader(respuesta)).CreateNavigator().InnerXml;
					}
				}
				else
				{
					string stringaLog = string.Empty;
					stringaLog = "[" + DateTime.Now.ToString() + "]";
					stringaLog += " >>> NO AUTENTIFICADO <<<";
					stringaLog = stringaLog + " IP request: " + address;
					stringaLog = stringaLog + " User: " + usuario;
					StreamWriter streamWriter = new StreamWriter("C:\\Inetpub\\wwwroot\\PruebasSip\\Logs\\BuscaSipWS_Log.txt", true, Encoding.Default);
					streamWriter.WriteLine(stringaLog.ToUpper());
					streamWriter.Close();
					respuesta = "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.</respuesta>";
					return new XPathDocument(new StringReader(respuesta)).CreateNavigator().InnerXml;
				}
			}
			catch (Exception)
			{
				respuesta = "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.</respuesta>";
				return new XPathDocument(new StringReader(respuesta)).CreateNavigator().InnerXml;
			}
			// Reached only after both the bind and the group check pass. This log write lies
			// outside the try, so its exceptions reach the caller.
			string stringaBusqueda = string.Empty;
			stringaBusqueda = "[" + DateTime.Now.ToString() + "]";
			stringaBusqueda = stringaBusqueda + " IP request: " + address;
			stringaBusqueda = stringaBusqueda + " User: " + usuario;
			stringaBusqueda = stringaBusqueda + " -> SIP=" + SIP;
			StreamWriter logWriter = new StreamWriter("C:\\Inetpub\\wwwroot\\PruebasSip\\Logs\\BuscaSipWS_Log.txt", true, Encoding.Default);
			logWriter.WriteLine(stringaBusqueda.ToUpper());
			logWriter.Close();
			string peticion = peticionXML(SIP);
			return TestPeticion(peticion);
		}
		else
		{
			respuesta = "<respuesta>FALTA ALGÚN PARÁMETRO.</respuesta>";
			return new XPathDocument(new StringReader(respuesta)).CreateNavigator().InnerXml;
		}
	}

	/// <summary>
	/// Replaces backslash, asterisk, parentheses and NUL with backslash-hex escapes so the user
	/// name cannot alter the filter; for example, "a*b" becomes "a\2ab". Other characters pass
	/// unchanged, and empty input gives an empty string.
	/// </summary>
	private static string EscapeLdapFilter(string value)
	{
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

	public BuscaSIPwebservice()
	{
	}
}
