<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Video_VideoReply" Title="回复视频留言" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Base" HeadText="留言" Selected="True">
    <Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">视频</th>
        <td class="tableBody1"><asp:HiddenField ID="HFNewId" runat="server" /><asp:Label ID="NNewId_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">留言人</th>
        <td class="tableBody1"><asp:Label ID="NUserName_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">IP</th>
        <td class="tableBody1"><asp:Label ID="NUsserIp_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">Email</th>
        <td class="tableBody1"><asp:Label ID="NEmail_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">留言时间</th>
        <td class="tableBody1"><asp:Label ID="NAddDate_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">标题</th>
        <td class="tableBody1"><asp:Label ID="NTitle_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">内容</th>
        <td class="tableBody1"><asp:Label ID="NContent_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">回复</th>
        <td class="tableBody1"><asp:TextBox ID="NReContent_Input" runat="server" CssClass="form" TextMode="MultiLine" Rows="6" Width="400px" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td><asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="回复" /></td>
    </tr>
</table>
</asp:Content>
