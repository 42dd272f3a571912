/*
 * Sets the page title to a fixed Spanish access-denied text on load; the marker interface grants
 * the page read/write session access.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.SessionState;


public partial class Denied : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, because IsPostBack is not checked.
        this.Title = "ACCESO DENEGADO";
    }
}
