<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Products_ProReply" Title="回复产品评论" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server" />
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><td class="tableBody1" width="20%">产品</td><td><asp:TextBox ID="ProId_Input" runat="server" CssClass="form" ReadOnly="true" Width="300px" /><asp:HiddenField ID="HFProId" runat="server" /></td></tr>
    <tr><td class="tableBody1">标题</td><td><asp:Label ID="NTitle_Input" runat="server" /></td></tr>
    <tr><td class="tableBody1">用户</td><td><asp:TextBox ID="PUserName_Input" runat="server" CssClass="form" ReadOnly="true" /></td></tr>
    <tr><td class="tableBody1">IP</td><td><asp:TextBox ID="PUsserIp_Input" runat="server" CssClass="form" ReadOnly="true" /></td></tr>
    <tr><td class="tableBody1">Email</td><td><asp:TextBox ID="PEmail_Input" runat="server" CssClass="form" ReadOnly="true" /></td></tr>
    <tr><td class="tableBody1">时间</td><td><asp:TextBox ID="PAddDate_Input" runat="server" CssClass="form" ReadOnly="true" /></td></tr>
    <tr><td class="tableBody1">内容</td><td><asp:TextBox ID="PContent_Input" runat="server" CssClass="form" ReadOnly="true" TextMode="MultiLine" Rows="5" Width="400px" /></td></tr>
    <tr><td class="tableBody1">回复</td><td><asp:TextBox ID="PReContent_Input" runat="server" CssClass="form" TextMode="MultiLine" Rows="5" Width="400px" /></td></tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center">
    <tr><td><asp:Button ID="Button1" runat="server" CssClass="button" Text="回复" OnClick="Button1_Click" /></td></tr>
</table>
</asp:Content>
