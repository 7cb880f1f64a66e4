<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Products_UserInfo" Title="客户信息" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><th colspan="2" class="tableHeaderText" height="24"><a href="EnAdminOrderList.aspx">订单列表</a> &gt; 客户信息</th></tr>
    <tr><td class="tableBody1" width="20%">用户名</td><td><asp:TextBox ID="UserName_Input" runat="server" CssClass="form" ReadOnly="true" /></td></tr>
    <tr><td class="tableBody1">性别</td><td><asp:DropDownList ID="ddlsex" runat="server"><asp:ListItem Value="1">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:DropDownList></td></tr>
    <tr><td class="tableBody1">密码问题</td><td><asp:TextBox ID="Question_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">问题答案</td><td><asp:TextBox ID="Answer_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">Email</td><td><asp:TextBox ID="Email_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">公司名称</td><td><asp:TextBox ID="CompanyName_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">地址</td><td><asp:TextBox ID="UAdd_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">邮编</td><td><asp:TextBox ID="PostCode_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">收货人</td><td><asp:TextBox ID="Receiver_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">电话</td><td><asp:TextBox ID="Phone_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">手机</td><td><asp:TextBox ID="Mobile_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">传真</td><td><asp:TextBox ID="Fax_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">主页</td><td><asp:TextBox ID="HomePage_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center">
    <tr><td><asp:Button ID="Button1" runat="server" CssClass="button" Text="提交" OnClick="Button1_Click" /></td></tr>
</table>
</asp:Content>
