<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Products_AddProClass" Title="添加产品分类" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server" />
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><th colspan="2" class="tableHeaderText" height="24"><asp:Label ID="CatListTitle" runat="server" /></th></tr>
    <tr><td class="tableBody1" width="20%">上级分类</td><td><asp:Label ID="ClassParentName" runat="server" /><asp:HiddenField ID="HFClassID" runat="server" /></td></tr>
    <tr><td class="tableBody1">分类名称</td><td><asp:TextBox ID="ClassName_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">关键字</td><td><asp:TextBox ID="ClassKey_Input" runat="server" CssClass="form" Width="300px" /></td></tr>
    <tr><td class="tableBody1">分类描述</td><td><asp:TextBox ID="ClassDescp_Input" runat="server" CssClass="form" Width="300px" TextMode="MultiLine" Rows="4" /></td></tr>
    <tr><td class="tableBody1">分类图片</td><td><asp:TextBox ID="ProClassBigPic_Value" runat="server" CssClass="form" Width="300px" />
        <input type="button" class="button" value="上传图片" onclick="showPopWin('../../UploadPic.aspx?Type=pro', 400, 120, function(v){document.getElementById('<%= ProClassBigPic_Value.ClientID %>').value=v;})" /></td></tr>
    <tr><td class="tableBody1"></td><td><asp:Button ID="Button1" runat="server" CssClass="button" Text="提交" OnClick="Button1_Click" /></td></tr>
</table>
</asp:Content>
