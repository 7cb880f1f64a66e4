<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Down_DownReply" Title="回复下载留言" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">下　　载</th>
        <td>&nbsp;<asp:Label ID="DId_Input" runat="server" /><asp:HiddenField ID="HFDId" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">留 言 人</th>
        <td>&nbsp;<asp:Label ID="DUserName_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">I　　P</th>
        <td>&nbsp;<asp:Label ID="DUsserIp_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">邮　　箱</th>
        <td>&nbsp;<asp:Label ID="DEmail_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">时　　间</th>
        <td>&nbsp;<asp:Label ID="DAddDate_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">标　　题</th>
        <td>&nbsp;<asp:Label ID="DTitle_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">内　　容</th>
        <td>&nbsp;<asp:Label ID="DContent_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">回　　复</th>
        <td>&nbsp;<asp:TextBox ID="DReContent_Input" runat="server" CssClass="form" Width="500px" TextMode="MultiLine" Rows="5" /></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="回复" /></td>
    </tr>
</table>
</asp:Content>
