<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_DataBase_Default" Title="数据库备份" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Info" HeadText="数据库" Selected="True">
<Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">数据库文件</th>
        <td>&nbsp;App_Data/ybbqycms.mdb</td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem2" runat="server" ContentName="BackUp" HeadText="备份">
<Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">备份数据库</th>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="备份" />
            <span id="lblmessage" runat="server"></span></td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem3" runat="server" ContentName="Restore" HeadText="恢复">
<Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">最近备份</th>
        <td>&nbsp;<span id="lblDate" runat="server"></span></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">恢复数据库</th>
        <td>&nbsp;<asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click" Text="恢复" />
            <span id="lblmes" runat="server"></span></td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
