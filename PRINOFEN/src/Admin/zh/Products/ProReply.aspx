<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Products_ProReply" Title="回复产品评论" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">产　　品</th>
        <td>&nbsp;<asp:TextBox ID="ProId_Input" runat="server" CssClass="form" ReadOnly="true" Width="300px" /><asp:HiddenField ID="HFProId" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">标　　题</th>
        <td>&nbsp;<asp:Label ID="NTitle_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">评 论 人</th>
        <td>&nbsp;<asp:TextBox ID="PUserName_Input" runat="server" CssClass="form" ReadOnly="true" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">I　　P</th>
        <td>&nbsp;<asp:TextBox ID="PUsserIp_Input" runat="server" CssClass="form" ReadOnly="true" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">邮　　箱</th>
        <td>&nbsp;<asp:TextBox ID="PEmail_Input" runat="server" CssClass="form" ReadOnly="true" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">时　　间</th>
        <td>&nbsp;<asp:TextBox ID="PAddDate_Input" runat="server" CssClass="form" ReadOnly="true" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">内　　容</th>
        <td>&nbsp;<asp:TextBox ID="PContent_Input" runat="server" CssClass="form" ReadOnly="true" TextMode="MultiLine" Rows="5" Width="500px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">回　　复</th>
        <td>&nbsp;<asp:TextBox ID="PReContent_Input" runat="server" CssClass="form" Width="500px" TextMode="MultiLine" Rows="5" /></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="回复" /></td>
    </tr>
</table>
</asp:Content>
