<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_FontUser_FontRolesManger" Title="会员等级" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">等级名称</th>
        <td>&nbsp;<asp:TextBox ID="RoleName_Input" runat="server" CssClass="form" MaxLength="50"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">说　　明</th>
        <td>&nbsp;<asp:TextBox ID="RoleDiscp_Input" runat="server" CssClass="form" TextMode="MultiLine" Rows="4" Columns="50"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">默认等级</th>
        <td>&nbsp;<asp:CheckBox ID="isdef" runat="server" Text="新会员默认" /></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
