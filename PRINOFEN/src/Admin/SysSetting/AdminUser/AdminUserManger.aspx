<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_AdminUser_AdminUserManger" Title="管理员" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">用 户 名</th>
        <td>&nbsp;<asp:Label ID="UserName_Input" runat="server"></asp:Label></td>
    </tr>
</table>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="PassWord" HeadText="修改密码" Selected="True">
<Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">旧 密 码</th>
        <td>&nbsp;<asp:TextBox ID="PassWord_Old" runat="server" CssClass="form" TextMode="Password"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">新 密 码</th>
        <td>&nbsp;<asp:TextBox ID="PassWord_New1" runat="server" CssClass="form" TextMode="Password"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">确认密码</th>
        <td>&nbsp;<asp:TextBox ID="PassWord_New2" runat="server" CssClass="form" TextMode="Password"></asp:TextBox></td>
    </tr>
    <tr id="PostButton" runat="server">
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button2_Click" Text="修改密码" /></td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem2" runat="server" ContentName="Lock" HeadText="锁定状态">
<Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">锁　　定</th>
        <td>&nbsp;<asp:CheckBox ID="IsLock" runat="server" Text="锁定" /></td>
    </tr>
    <tr id="PostButton1" runat="server">
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click1" Text="保存" /></td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem3" runat="server" ContentName="Role" HeadText="角色">
<Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">角　　色</th>
        <td>&nbsp;<asp:DropDownList ID="drRole" runat="server"></asp:DropDownList></td>
    </tr>
    <tr id="PostButton2" runat="server">
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button3" runat="server" CssClass="button" OnClick="Button3_Click1" Text="保存" /></td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
