/*
 * Shows XML text that an earlier handler in the same request stored in Context.Items["codigo"].
 */
using System;

public partial class codigo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = "Código XML";
        // Convert.ToString turns a missing (null) item into an empty string rather than throwing.
        this.txtCodigoXML.Text = Convert.ToString(this.Context.Items["codigo"]);
    }
}
