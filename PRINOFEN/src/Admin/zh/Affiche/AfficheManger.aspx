<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="PRINOFEN.Web.Admin_zh_Affiche_AfficheManger" ValidateRequest="false" Title="网站公告" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">标　　题</th>
        <td>&nbsp;<asp:TextBox ID="Title_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">发布时间</th>
        <td>&nbsp;<asp:TextBox ID="AddDate_Input" runat="server" CssClass="form" onclick="setday(this)"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">公告内容</th>
        <td>&nbsp;<asp:TextBox ID="AContent_Input" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="5"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">关于我们</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="AboutUs_Input" runat="server" Width="560px" Height="300px" /></td>
    </tr>
    <tr>
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
