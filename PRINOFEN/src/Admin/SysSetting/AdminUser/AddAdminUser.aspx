<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_AdminUser_AddAdminUser" Title="添加管理员" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Base" HeadText="添加管理员" Selected="True">
<Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">用 户 名</th>
        <td>&nbsp;<asp:TextBox ID="UserName_Input" runat="server" CssClass="form" MaxLength="50"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">密　　码</th>
        <td>&nbsp;<asp:TextBox ID="PassWord_Input1" runat="server" CssClass="form" TextMode="Password"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">确认密码</th>
        <td>&nbsp;<asp:TextBox ID="PassWord_Input2" runat="server" CssClass="form" TextMode="Password"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">角　　色</th>
        <td>&nbsp;<asp:DropDownList ID="drRole" runat="server"></asp:DropDownList></td>
    </tr>
    <tr id="PostButton" runat="server">
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button2_Click" Text="提交" /></td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
