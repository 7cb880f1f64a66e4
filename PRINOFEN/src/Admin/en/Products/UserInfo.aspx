<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Products_UserInfo" Title="客户信息" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th height="24" class="tableHeaderText" colspan="2"><a href="EnAdminOrderList.aspx">订单列表</a> &gt; 客户信息</th>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">用 户 名</th>
        <td>&nbsp;<asp:TextBox ID="UserName_Input" runat="server" CssClass="form" ReadOnly="true" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">性　　别</th>
        <td>&nbsp;<asp:DropDownList ID="ddlsex" runat="server"><asp:ListItem Value="1">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:DropDownList></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">密码问题</th>
        <td>&nbsp;<asp:TextBox ID="Question_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">问题答案</th>
        <td>&nbsp;<asp:TextBox ID="Answer_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">Email</th>
        <td>&nbsp;<asp:TextBox ID="Email_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">公司名称</th>
        <td>&nbsp;<asp:TextBox ID="CompanyName_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">地　　址</th>
        <td>&nbsp;<asp:TextBox ID="UAdd_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">邮　　编</th>
        <td>&nbsp;<asp:TextBox ID="PostCode_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">收 货 人</th>
        <td>&nbsp;<asp:TextBox ID="Receiver_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">电　　话</th>
        <td>&nbsp;<asp:TextBox ID="Phone_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">手　　机</th>
        <td>&nbsp;<asp:TextBox ID="Mobile_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">传　　真</th>
        <td>&nbsp;<asp:TextBox ID="Fax_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">主　　页</th>
        <td>&nbsp;<asp:TextBox ID="HomePage_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
