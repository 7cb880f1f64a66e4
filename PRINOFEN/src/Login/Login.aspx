<%@ Page Language="C#" Inherits="Login_Login" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台管理登录</title>
    <link rel="Stylesheet" type="text/css" href="/Admin/Style/Css.css" />
</head>
<body>
    <form id="form1" runat="server">
    <table class="tableBorder" style="width:360px;margin:80px auto" cellpadding="4" cellspacing="0">
        <tr><th class="tableHeaderText" colspan="2" height="26">后台管理登录</th></tr>
        <tr>
            <td class="table_body" width="30%">用户名：</td>
            <td class="table_none"><asp:TextBox ID="AdminName" runat="server" CssClass="form" MaxLength="50" Width="160px"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="AdminName" ErrorMessage="*" Display="Dynamic"></asp:RequiredFieldValidator></td>
        </tr>
        <tr>
            <td class="table_body">密　码：</td>
            <td class="table_none"><asp:TextBox ID="Password" runat="server" TextMode="Password" CssClass="form" MaxLength="50" Width="160px"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="Password" ErrorMessage="*" Display="Dynamic"></asp:RequiredFieldValidator></td>
        </tr>
        <tr>
            <td class="table_body">验证码：</td>
            <td class="table_none"><asp:TextBox ID="CheckCode" runat="server" CssClass="form" MaxLength="4" Width="60px" autocomplete="off"></asp:TextBox>
                <img src="../Common/VerifyCode.aspx" alt="看不清？点击换一张" title="看不清？点击换一张" style="vertical-align:middle;cursor:pointer" onclick="this.src='../Common/VerifyCode.aspx?'+Math.random()" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="CheckCode" ErrorMessage="*" Display="Dynamic"></asp:RequiredFieldValidator></td>
        </tr>
        <tr>
            <td class="table_none" colspan="2" align="center"><asp:Button ID="btSub" runat="server" Text="登 录" CssClass="button" OnClick="btSub_Click" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
