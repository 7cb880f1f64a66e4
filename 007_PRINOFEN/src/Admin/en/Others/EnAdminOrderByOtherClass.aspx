<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Others_EnAdminOrderByOtherClass" Title="其他信息分类排序" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" colspan="2" height="26" align="left"><asp:Label ID="CatListTitle" runat="server"></asp:Label></th>
    </tr>
    <tr>
        <td width="60%" align="center">
            <asp:ListBox ID="OrderByListItems" runat="server" SelectionMode="Multiple" Width="300px"></asp:ListBox>
        </td>
        <td>
            <input type="button" class="button" value="上移" onclick="moveItem('<%= OrderByListItems.ClientID %>', -1)" /><br />
            <input type="button" class="button" value="下移" onclick="moveItem('<%= OrderByListItems.ClientID %>', 1)" />
        </td>
    </tr>
    <tr>
        <td colspan="2" height="30">&nbsp;<asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click" Text="保存排序" /></td>
    </tr>
</table>
</asp:Content>
