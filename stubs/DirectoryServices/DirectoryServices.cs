// Stand-in for the directory (Active Directory) that the site signs its users in against: it is
// not the framework's System.DirectoryServices, only the members that the site calls. Its accounts
// come from the XML file that the application setting "DirectoryAccounts" names (a path relative
// to the program's folder): each <cuenta> holds its password and its properties as attributes,
// and each child element adds one value to the property of its name (memberof, one a group).
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace System.DirectoryServices
{
    public enum AuthenticationTypes
    {
        None = 0,
        Secure = 1,
        Anonymous = 16
    }

    public class DirectoryServicesCOMException : Exception
    {
        public DirectoryServicesCOMException(string message) : base(message)
        {
        }
    }

    public class DirectoryEntry
    {
        private readonly string username;
        private readonly string password;

        /// <summary>
        /// The path is ignored in this stub, so every entry reads the same account file, whereas
        /// the framework's DirectoryEntry binds to the server that the path names.
        /// </summary>
        public DirectoryEntry(string path, string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        /// <summary>
        /// This stub drops the authentication type, while the framework class uses it when binding.
        /// </summary>
        public DirectoryEntry(string path, string username, string password, AuthenticationTypes authenticationType)
            : this(path, username, password)
        {
        }

        /// <summary>Binds with the entry's credentials; an unknown account or a wrong password throws.</summary>
        public object NativeObject
        {
            get
            {
                foreach (XmlElement cuenta in Cuentas())
                {
                    if (string.Equals(cuenta.GetAttribute("samaccountname"), username, StringComparison.OrdinalIgnoreCase)
                        && cuenta.GetAttribute("password") == password)
                    {
                        // This stub returns the entry itself rather than the native ADSI COM
                        // object that the framework's NativeObject gives.
                        return this;
                    }
                }
                throw new DirectoryServicesCOMException("The user name or password is incorrect.");
            }
        }

        internal static XmlNodeList Cuentas()
        {
            string fichero = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DirectoryAccounts"]);
            XmlDocument doc = new XmlDocument();
            doc.Load(fichero);
            return doc.SelectNodes("/directorio/cuenta");
        }
    }

    public class DirectorySearcher
    {
        private readonly DirectoryEntry searchRoot;
        private readonly StringCollection propertiesToLoad = new StringCollection();

        public DirectorySearcher(DirectoryEntry searchRoot)
        {
            this.searchRoot = searchRoot;
        }

        /// <summary>
        /// Left unset, Filter is null in this stub and FindOne throws, whereas the framework's
        /// DirectorySearcher defaults to (objectClass=*).
        /// </summary>
        public string Filter { get; set; }

        public StringCollection PropertiesToLoad
        {
            get { return propertiesToLoad; }
        }

        /// <summary>
        /// Binds through the entry, then returns the first account whose property matches the
        /// filter "name=value" (a raw '*' is a wildcard, \XX an escaped character), with only the
        /// properties to load; null when none matches.
        /// </summary>
        public SearchResult FindOne()
        {
            object bound = searchRoot.NativeObject;
            // This stub accepts only a single name=value test, while the framework also takes
            // compound filters built with &, | and !.
            Match filtro = Regex.Match(Filter ?? string.Empty, @"^\(?([A-Za-z]+)=([^()]*)\)?$");
            if (!filtro.Success)
            {
                throw new ArgumentException("The (" + Filter + ") search filter is invalid.");
            }
            Regex valor = new Regex("^" + PatronDe(filtro.Groups[2].Value) + "$", RegexOptions.IgnoreCase);
            foreach (XmlElement cuenta in DirectoryEntry.Cuentas())
            {
                if (valor.IsMatch(cuenta.GetAttribute(filtro.Groups[1].Value.ToLowerInvariant())))
                {
                    return new SearchResult(cuenta, propertiesToLoad);
                }
            }
            return null;
        }

        private static string PatronDe(string valor)
        {
            StringBuilder patron = new StringBuilder();
            for (int i = 0; i < valor.Length; i++)
            {
                if (valor[i] == '*')
                {
                    patron.Append(".*");
                }
                else if (valor[i] == '\\' && i + 2 < valor.Length && Uri.IsHexDigit(valor[i + 1]) && Uri.IsHexDigit(valor[i + 2]))
                {
                    patron.Append(Regex.Escape(((char)Convert.ToInt32(valor.Substring(i + 1, 2), 16)).ToString()));
                    i += 2;
                }
                else
                {
                    patron.Append(Regex.Escape(valor[i].ToString()));
                }
            }
            return patron.ToString();
        }
    }

    public class SearchResult
    {
        private readonly ResultPropertyCollection properties = new ResultPropertyCollection();

        internal SearchResult(XmlElement cuenta, StringCollection propertiesToLoad)
        {
            foreach (string nombre in propertiesToLoad)
            {
                List<object> valores = new List<object>();
                string clave = nombre.ToLowerInvariant();
                if (cuenta.HasAttribute(clave))
                {
                    valores.Add(cuenta.GetAttribute(clave));
                }
                foreach (XmlElement valor in cuenta.GetElementsByTagName(clave))
                {
                    valores.Add(valor.InnerText);
                }
                if (valores.Count > 0 && clave != "password")
                {
                    properties.Add(clave, new ResultPropertyValueCollection(valores));
                }
            }
        }

        public ResultPropertyCollection Properties
        {
            get { return properties; }
        }
    }

    public class ResultPropertyCollection
    {
        private readonly Dictionary<string, ResultPropertyValueCollection> valores = new Dictionary<string, ResultPropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string nombre, ResultPropertyValueCollection valor)
        {
            valores[nombre] = valor;
        }

        public ICollection PropertyNames
        {
            get { return valores.Keys; }
        }

        public ResultPropertyValueCollection this[string name]
        {
            get { return valores[name]; }
        }
    }

    public class ResultPropertyValueCollection
    {
        private readonly List<object> valores;

        internal ResultPropertyValueCollection(List<object> valores)
        {
            this.valores = valores;
        }

        public int Count
        {
            get { return valores.Count; }
        }

        public object this[int index]
        {
            get { return valores[index]; }
        }
    }
}
