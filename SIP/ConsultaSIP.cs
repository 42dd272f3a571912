using System;
using System.Net;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace SIP
{

    internal class ConsultaSIP
    {
        /// <summary>
        /// Unlisted values and NoDefinido share the same message in TextoError.
        /// </summary>
        public enum CodigosError : int
        {
            OK = 0,
            NoExisteSIP,
            FalloCarga,
            NoDefinido = -1
        }
        public string TextoError
        {
            get
            {
                string mensaje;
                switch (_codError)
                {
                    case CodigosError.OK:
                        mensaje = "Proceso encontrado y listo para cargar del sip.";
                        break;
                    case CodigosError.NoExisteSIP:
                        mensaje = "El número de sip no se encuentra";
                        break;
                    case CodigosError.FalloCarga:
                        mensaje = "Error en la conexión de la consulta al sip";
                        break;
                    case CodigosError.NoDefinido:
                    default:
                        mensaje = "Error desconocido";
                        break;

                }
                return mensaje;
            }
        }
        private CodigosError _codError = CodigosError.OK;

        public System.DateTime FechaUltimaConsulta
        {
            get { return _fechaUltimaConsulta; }
        }
        private System.DateTime _fechaUltimaConsulta;

        public string RespuestaSIP
        {
            get { return _respuestaSIP; }
        }
        private string _respuestaSIP;

        public CodigosError CodError
        {
            get { return _codError; }
        }

        public ConsultaSIP()
        {
        }

        /// <summary>
        /// Carga los datos del proceso desde el sip y los almacena en la propia clase
        /// </summary>
        /// <param name="numsip">Número de proceso a buscar en el sip</param>
        /// <returns>si la consulta ha ido bien</returns>
        public bool Consultar(string numsip)
        {
            _codError = CodigosError.OK;
            try
            {
                string peticion = this.peticionXML(numsip);
                _respuestaSIP = this.peticionSIP(peticion);
            }
            catch (Exception) 
            {
                // On any failure the previous response is cleared so callers never see a stale
                // result.
                _respuestaSIP = string.Empty;
                _codError = CodigosError.FalloCarga;
            }
            // The time is recorded on every call, whether it succeeds or fails.
            _fechaUltimaConsulta = System.DateTime.Now;
            // Each call starts from OK, so only a failure in this call makes it return false.
            return (_codError == CodigosError.OK);
        }

        public string peticionXML(string nsip)
        {
            // The number is concatenated into the XML unescaped, so it must not contain characters
            // such as < or &.
            string output = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><mensaje_peticion xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><msg_cab><conexion><aplicacion>YOUR_APP_ID</aplicacion><centro>99999</centro><IP>0.0.0.0</IP><msg_num>String</msg_num><msg_dat>2001-09-11T09:30:47</msg_dat><usuario><usua_key>YOUR_USER_KEY</usua_key><usua_nom>String</usua_nom><usua_ape1>String</usua_ape1><usua_ape2>String</usua_ape2><usua_centro>99999</usua_centro><usua_centro_descripcion>String</usua_centro_descripcion></usuario></conexion><servicio><nombre>ubu_nsip</nombre></servicio></msg_cab><cuerpo><retorno><nombre>funcioneval</nombre></retorno><nsip>" + nsip + "</nsip><bloque>IDEN</bloque><bloque>LOCA</bloque><bloque>ACRE</bloque><bloque>ASIG</bloque><bloque>TARJ</bloque><bloque>EXPE</bloque><bloque>BAJA</bloque><bloque>MISC</bloque><bloque>INCI</bloque></cuerpo></mensaje_peticion>";
            return output;
        }

        private string peticionSIP(string peticion)
        {
            // The registry expects the XML as the value of the pdi_xml form field; the payload is
            // sent as-is, not URL-encoded.
            peticion = "pdi_xml=" + peticion;
            // The same ISO-8859-1 encoding as the XML declaration is used both for the request
            // bytes and for reading the reply.
            System.Text.Encoding iso88591 = System.Text.Encoding.GetEncoding("iso-8859-1");
            byte[] data = iso88591.GetBytes(peticion);

            //Now create an HttpWebRequest object with the address of the web page to receive the posted data
            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create("http://population-registry.example/pls/tarjeta/wusu.directo_web");
            webrequest.Credentials = CredentialCache.DefaultCredentials;
            //Set the HttpWebRequest.Method to "POST"
            webrequest.Method = "POST";

            //Now, set the request content-length, content-type.
            webrequest.ContentLength = data.Length;
            // ContentLength must match the encoded byte count, not the string length.
            webrequest.ContentType = "application/x-www-form-urlencoded";

            //Get the request stream.
            Stream requestStream = webrequest.GetRequestStream();
            //Write data to the request stream.
            requestStream.Write(data, 0, data.Length);
            requestStream.Close();
            //Now, get the response
            HttpWebResponse httpWebResponse = (HttpWebResponse)webrequest.GetResponse();
            //Read the response.
            Stream responseStream = httpWebResponse.GetResponseStream();
            StreamReader streamReader = new StreamReader(responseStream, iso88591);

            //El proceso sip contiene caracteres no permitidos {y} sustituidos por sus equivalentes html
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTD processing is switched on so entity references in the response can be parsed,
            // and with no resolver no external DTD or entity is fetched.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            // The response is parsed as XML rather than read as text, so a body that is not
            // well-formed XML throws here and Consultar reports FalloCarga.
            XPathDocument conversor = new XPathDocument(XmlReader.Create(streamReader, settings));
            string salida = conversor.CreateNavigator().InnerXml;
            httpWebResponse.Close();
            return salida;
        }
    }
}
