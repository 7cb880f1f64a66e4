<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Down_AddDownClass" Title="添加下载分类" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Base" HeadText="基本信息" Selected="True">
    <Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr id="Tr1" runat="server">
        <th class="tableHeaderText" width="20%" height="26">当前位置</th>
        <td class="tableBody1"><asp:Label ID="CatListTitle" runat="server" /></td>
    </tr>
    <tr id="TopTr" runat="server">
        <th class="tableHeaderText" height="26">上级分类</th>
        <td class="tableBody1"><asp:HiddenField ID="HFClassID" runat="server" /><asp:Label ID="ClassParentName" runat="server" /></td>
    </tr>
    <tr id="Tr2" runat="server">
        <th class="tableHeaderText" height="26">分类名称</th>
        <td class="tableBody1"><asp:TextBox ID="ClassName_Input" runat="server" CssClass="form" MaxLength="50" Width="300px" /></td>
    </tr>
    <tr id="Tr4" runat="server">
        <th class="tableHeaderText" height="26">关键字</th>
        <td class="tableBody1"><asp:TextBox ID="ClassKey_Input" runat="server" CssClass="form" Width="300px" /></td>
    </tr>
    <tr id="Tr5" runat="server">
        <th class="tableHeaderText" height="26">分类描述</th>
        <td class="tableBody1"><asp:TextBox ID="ClassDescp_Input" runat="server" CssClass="form" TextMode="MultiLine" Rows="4" Width="300px" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td><asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
