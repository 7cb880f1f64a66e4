<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_AdminUser_RoleManger" Title="管理员角色" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Base" HeadText="角色" Selected="True">
<Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">角色名称</th>
        <td>&nbsp;<asp:TextBox ID="RoleName_Input" runat="server" CssClass="form" MaxLength="50"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">角色说明</th>
        <td>&nbsp;<asp:TextBox ID="RoleDiscp_Input" runat="server" CssClass="form" TextMode="MultiLine" Rows="4" Columns="50"></asp:TextBox></td>
    </tr>
    <tr id="PostButton" runat="server">
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
