/*
 * Login page: both buttons require a login and password, put them in Context.Items and transfer
 * server-side to one of two search pages.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Security.Principal;

public partial class _Default : System.Web.UI.Page
{
    public static string getNTAccountName(string wksid)
    {
        SecurityIdentifier sid = new SecurityIdentifier(wksid);
        // Translate throws IdentityNotMappedException when the SID maps to no account.
        NTAccount account = (NTAccount)sid.Translate(typeof(NTAccount));
 
        return account.Value;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
         
        Page.Title = "BuscaSIP-Triada - Inicio";
        this.SetFocus(txtLogin);
    }
    protected void ibtnTriada_Click(object sender, ImageClickEventArgs e)
    {
        if (txtLogin.Text.Length < 1 | txtPass.Text.Length < 1)
        {
            lblAviso.Text = "Ha de introducir su login y su password.";
            return;
        }

        // Context.Items reaches the target page because Server.Transfer keeps the same request.
        Context.Items.Add("user", txtLogin.Text);
        Context.Items.Add("pass", txtPass.Text); 
        
        // Passing true keeps the posted form values available to BuscaTriada.aspx, while the SIP
        // handler passes false.
        Server.Transfer("~/BuscaTriada.aspx", true );
        
    }
    protected void ibtnSIP_Click(object sender, ImageClickEventArgs e)
    {
        if (txtLogin.Text.Length < 1 | txtPass.Text.Length < 1)
        {
            lblAviso.Text = "Ha de introducir su login y su password.";
            return;
        }

        Context.Items.Add("user", txtLogin.Text);
        Context.Items.Add("pass", txtPass.Text); 
        Server.Transfer("~/BuscaSIP.aspx", false); 
    }
}
