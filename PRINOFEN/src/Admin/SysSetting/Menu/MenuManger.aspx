<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_Menu_MenuManger" Title="导航菜单" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">名　　称</th>
        <td>&nbsp;<asp:TextBox ID="Title_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">地　　址</th>
        <td>&nbsp;<asp:TextBox ID="Url_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">静态地址</th>
        <td>&nbsp;<asp:TextBox ID="HtmlUrl_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">状　　态</th>
        <td>&nbsp;<asp:CheckBox ID="rdMState" runat="server" Text="显示" />
            &nbsp;<asp:CheckBox ID="rdlanguage" runat="server" Text="中文（不选为英文）" /></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
