<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Down_AdminOderByDownClass" Title="下载分类排序" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><th colspan="2" class="tableHeaderText" height="24"><asp:Label ID="CatListTitle" runat="server" /> 排序</th></tr>
    <tr>
        <td width="40%"><asp:ListBox ID="OrderByListItems" runat="server" SelectionMode="Multiple" Width="300px" /></td>
        <td><input type="button" class="button" value="上移" onclick="moveItem('<%= OrderByListItems.ClientID %>', -1)" /><br /><br />
            <input type="button" class="button" value="下移" onclick="moveItem('<%= OrderByListItems.ClientID %>', 1)" /></td>
    </tr>
    <tr><td colspan="2"><asp:Button ID="Button2" runat="server" CssClass="button" Text="保存排序" OnClick="Button2_Click" /></td></tr>
</table>
</asp:Content>
