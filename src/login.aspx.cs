/*
 * Signs a user in from a form holding a username, password and verification code, as one of three
 * account kinds picked by a hidden field. Page_Load sets that field's default on the first request
 * and registers the login button for asynchronous postback. The click handler checks the input in
 * a fixed order and hashes the password. It then looks the user up through the table adapter for
 * the chosen kind. On a match it stores the kind and name in session and redirects; any failure
 * fills the message panel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // init
        if (!IsPostBack)
        {
            // Set only on the first request, so a value posted back is kept; "0" selects the
            // student branch below.
            this.hfType.Value = "0";
        }
        this.scriptmanager.RegisterAsyncPostBackControl(this.btnLogin);
    }

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string userName = this.txtUserName.Text;
        // The adapters' Login queries receive this lowercase hex MD5 form, not the typed text.
        string pwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(this.txtPassword.Text, "MD5").ToLower();
        if (userName == "" || this.txtPassword.Text == "")
        {
            // Every failure path sets this same background and title; only the message text
            // differs.
            this.pMsg.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
            this.lblType.Text = "出错了!";
            this.lblMsg.Text = "用户名和密码不能为空!";
            return;
        }
        if (this.txtValidateCode.Text == "")
        {
            this.pMsg.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
            this.lblType.Text = "出错了!";
            this.lblMsg.Text = "请输入验证码!";
            return;
        }
        else if (!this.txtValidateCode.Text.Equals(Session["vcode"]))
        {
            // Also reached when no code is stored in session, since Equals against null is false;
            // the match is case-sensitive.
            this.pMsg.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
            this.lblType.Text = "出错了!";
            this.lblMsg.Text = "验证码输入有误!";
            return;
        }
        // Removing the code after a match lets each code pass at most one attempt, even if the
        // credentials then fail.
        Session.Remove("vcode");
        // A value other than "0", "1" or "2" matches no case, so the click ends with no message
        // and no login.
        switch (this.hfType.Value)
        {
            case "0":
                {
                    DataSetTableAdapters.StudentTableAdapter db = new DataSetTableAdapters.StudentTableAdapter();
                    // Any nonzero result from Login counts as a match.
                    if (db.Login(userName, pwd) != 0)
                    {
                        Session["type"] = "Student";
                        Session["user"] = userName;
                        // Redirect with one argument ends the response, so nothing after it in
                        // this handler runs.
                        System.Web.HttpContext.Current.Response.Redirect("/Default.aspx");
                    }
                    else
                    {
                        this.pMsg.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
                        this.lblType.Text = "出错了!";
                        this.lblMsg.Text = "用户名或密码错误!";
                    }
                    break;
                }
            case "1":
                {
                    DataSetTableAdapters.TeacherTableAdapter db = new DataSetTableAdapters.TeacherTableAdapter();
                    if (db.Login(userName, pwd) != 0)
                    {
                        Session["type"] = "Teacher";
                        Session["user"] = userName;
                        System.Web.HttpContext.Current.Response.Redirect("/Default.aspx");
                    }
                    else
                    {
                        this.pMsg.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
                        this.lblType.Text = "出错了!";
                        this.lblMsg.Text = "用户名或密码错误!";
                    }
                    break;
                }
            case "2":
                {
                    DataSetTableAdapters.AdminTableAdapter db = new DataSetTableAdapters.AdminTableAdapter();
                    if (db.Login(userName, pwd) != 0)
                    {
                        Session["type"] = "Admin";
                        Session["user"] = userName;
                        System.Web.HttpContext.Current.Response.Redirect("/Default.aspx");
                    }
                    else
                    {
                        this.pMsg.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
                        this.lblType.Text = "出错了!";
                        this.lblMsg.Text = "用户名或密码错误!";
                    }
                    break;
                }
        }
    }
}
