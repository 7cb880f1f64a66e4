<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_Comm_Reply" ValidateRequest="false" Title="回复留言" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">类　　型</th>
        <td>&nbsp;<asp:Label ID="CType_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">留 言 人</th>
        <td>&nbsp;<asp:Label ID="UserName_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">I　　P</th>
        <td>&nbsp;<asp:Label ID="UsserIp_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">邮　　箱</th>
        <td>&nbsp;<asp:Label ID="Email_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">电　　话</th>
        <td>&nbsp;<asp:Label ID="Tel_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">地　　址</th>
        <td>&nbsp;<asp:Label ID="Address_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">时　　间</th>
        <td>&nbsp;<asp:Label ID="AddDate_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">标　　题</th>
        <td>&nbsp;<asp:Label ID="Title_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">内　　容</th>
        <td>&nbsp;<asp:Label ID="Content_Input" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">回　　复</th>
        <td>&nbsp;<asp:TextBox ID="ReContent_Input" runat="server" CssClass="form" Width="500px" TextMode="MultiLine" Rows="5" /></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="回复" />
            <asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click" Text="审核" /></td>
    </tr>
</table>
</asp:Content>
