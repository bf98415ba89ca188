public partial class Login
{
    protected global::System.Web.UI.ScriptManager scriptmanager;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl student;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl teacher;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl admin;

    protected global::System.Web.UI.WebControls.TextBox txtUserName;

    protected global::System.Web.UI.WebControls.TextBox txtPassword;

    protected global::System.Web.UI.WebControls.TextBox txtValidateCode;

    protected global::System.Web.UI.WebControls.Button btnLogin;

    protected global::System.Web.UI.WebControls.Label lblType;

    protected global::System.Web.UI.WebControls.Label lblMsg;

    protected global::System.Web.UI.WebControls.Panel pMsg;

    protected global::System.Web.UI.UpdatePanel uppMsg;

    protected global::System.Web.UI.WebControls.HiddenField hfType;
}
