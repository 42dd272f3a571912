using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.Profile;


public partial class Resultado : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.WebControls.Label lblApellidosNombrer;
    protected System.Web.UI.WebControls.Label lblNIFr;
    protected System.Web.UI.WebControls.Label lblSexor;
    protected System.Web.UI.WebControls.Label lblSIPr;
    protected System.Web.UI.WebControls.Label lblSSr;
    protected System.Web.UI.WebControls.Label lblCIPr;
    protected System.Web.UI.WebControls.Label lblFechaNacr;
    protected System.Web.UI.WebControls.Label lblLugarNacr;
    protected System.Web.UI.WebControls.Label lblDomicilior;
    protected System.Web.UI.WebControls.Label lblCPProvr;
    protected System.Web.UI.WebControls.Label lblTelefonor;
    protected System.Web.UI.WebControls.Label lblClavMedr;
    protected System.Web.UI.WebControls.Label lblHospitalr;
    protected System.Web.UI.WebControls.Label lblCentror;
    protected System.Web.UI.WebControls.Label lblMedicor;
    protected System.Web.UI.WebControls.Label lblEspecialidadr;
    protected System.Web.UI.WebControls.Label lblActr;
    protected System.Web.UI.WebControls.ImageButton ImageButton1;
    protected System.Web.UI.WebControls.TextBox txtCodigoXML;
    protected System.Web.UI.WebControls.HyperLink HyperLink2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected DefaultProfile Profile {
        get {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
}
