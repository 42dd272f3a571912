using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.XPath;

namespace SIP
{
    public partial class Paciente
    {
        /// <summary>
        /// Fills each property of _hash from the node at its path in the registry answer, where the
        /// node exists. Returns true when the answer holds a patient (msg_respuesta/usu).
        /// </summary>
        private bool MapearResultado(XPathDocument xpDoc)
        {
            XPathNavigator navegador = xpDoc.CreateNavigator();
            foreach (KeyValuePair<string, string> entrada in _hash)
            {
                XPathNavigator nodo = navegador.SelectSingleNode(entrada.Value.Trim('\\').Replace('\\', '/'));
                if (nodo != null)
                {
                    PropertyInfo propiedad = GetType().GetProperty(entrada.Key);
                    propiedad.SetValue(this, GetTypedValue(propiedad.PropertyType, nodo.Value), null);
                }
            }
            return navegador.SelectSingleNode("msg_respuesta/usu") != null;
        }
    }
}
