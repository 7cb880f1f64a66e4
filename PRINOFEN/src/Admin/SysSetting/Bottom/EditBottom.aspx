<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_Bottom_EditBottom" ValidateRequest="false" Title="网站底部" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文底部</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="fckbottom" runat="server" Width="520px" Height="200px" /></td>
    </tr>
    <tr>
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="保存中文底部" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">英文底部</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="fckenbottom" runat="server" Width="520px" Height="200px" /></td>
    </tr>
    <tr>
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click" Text="保存英文底部" /></td>
    </tr>
</table>
</asp:Content>
