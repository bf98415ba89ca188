/*
 * Tests the login button handler by subclassing the page, with DataDirectory pointed at a fresh
 * temporary School database that holds one account per role and a fake HTTP context with an
 * in-process session. Each test fills the form controls, clicks, and checks session keys, redirect
 * and message.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using Mono.Data.Sqlite;
using Xunit;

public class LoginTests : Login
{
    public LoginTests()
    {
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        // Each test instance gets its own folder, so School.db is built from School.sql with no
        // rows left by earlier tests.
        AppDomain.CurrentDomain.SetData("DataDirectory", folder);
        AppDomain.CurrentDomain.SetData(".appPath", folder);
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        using (SqliteConnection conn = new SqliteConnection("Data Source=|DataDirectory|School.db"))
        {
            conn.Open();
            new SqliteCommand(File.ReadAllText("School.sql"), conn).ExecuteNonQuery();
            foreach (string role in new[] { "Student", "Teacher", "Admin" })
            {
                // Each account's user name equals its role name, which the theories pass as the
                // user name.
                SqliteCommand cmd = new SqliteCommand("INSERT INTO " + role + " VALUES (@role, @pwd)", conn);
                cmd.Parameters.AddWithValue("@role", role);
                cmd.Parameters.AddWithValue("@pwd", "5eb65d433a752f20d1da4eb86c784c8a"); // MD5 of "secret"
                cmd.ExecuteNonQuery();
            }
        }
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/login.aspx", ""), new HttpResponse(new StringWriter()));
        // The page's Session and the handler both read this one store.
        SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s", new SessionStateItemCollection(), null, 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        // No markup is parsed here, so the controls that btnLogin_Click reads and writes are
        // created by hand.
        this.hfType = new HiddenField();
        this.txtUserName = new TextBox();
        this.txtPassword = new TextBox();
        this.txtValidateCode = new TextBox();
        this.pMsg = new Panel();
        this.lblType = new Label();
        this.lblMsg = new Label();
    }

    private void Click(string type, string userName, string pwd, string code)
    {
        this.hfType.Value = type;
        this.txtUserName.Text = userName;
        this.txtPassword.Text = pwd;
        this.txtValidateCode.Text = code;
        this.btnLogin_Click(this, EventArgs.Empty);
    }

    [Theory]
    [InlineData("0", "Student")]
    [InlineData("1", "Teacher")]
    [InlineData("2", "Admin")]
    public void RightAccountAndCodeOfTheImageLogIn(string type, string role)
    {
        new ValidateCode().ProcessRequest(HttpContext.Current);
        // The code comes from the session entry the handler just wrote, so it matches.
        this.Click(type, role, "secret", (string)this.Session["vcode"]);
        Assert.Equal(role, this.Session["type"]);
        Assert.Equal(role, this.Session["user"]);
        Assert.Equal("/Default.aspx", HttpContext.Current.Response.RedirectLocation);
        // A second click with the same typed code must show the wrong-code message, so a code is
        // not accepted twice.
        this.btnLogin_Click(this, EventArgs.Empty);
        Assert.Equal("验证码输入有误!", this.lblMsg.Text);
    }

    [Theory]
    [InlineData("Student", "wrong", "1234", "用户名或密码错误!")]
    [InlineData("", "secret", "1234", "用户名和密码不能为空!")]
    [InlineData("Student", "secret", "", "请输入验证码!")]
    [InlineData("Student", "secret", "9999", "验证码输入有误!")]
    public void FailedLoginShowsItsMessage(string userName, string pwd, string code, string msg)
    {
        // Each row gets one field wrong against this planted code, and its message shows which
        // check rejects it.
        this.Session["vcode"] = "1234";
        this.Click("0", userName, pwd, code);
        Assert.Equal(msg, this.lblMsg.Text);
        Assert.Null(this.Session["type"]);
    }
}
