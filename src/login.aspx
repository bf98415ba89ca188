<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>登录</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="scriptmanager" runat="server" />
<label id="student" runat="server"><input type="radio" name="type" onclick="hfType.value=0" checked />学生</label>
<label id="teacher" runat="server"><input type="radio" name="type" onclick="hfType.value=1" />教师</label>
<label id="admin" runat="server"><input type="radio" name="type" onclick="hfType.value=2" />管理员</label>
<asp:HiddenField ID="hfType" runat="server" />
<p>用户名 <asp:TextBox ID="txtUserName" runat="server" /></p>
<p>密码 <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
<asp:UpdatePanel ID="uppMsg" runat="server"><ContentTemplate>
<p>验证码 <asp:TextBox ID="txtValidateCode" runat="server" /> <img src="ValidateCode.ashx?<%= DateTime.Now.Ticks %>" /></p>
<asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
<asp:Panel ID="pMsg" runat="server"><asp:Label ID="lblType" runat="server" /> <asp:Label ID="lblMsg" runat="server" /></asp:Panel>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
