<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Products_AdminProColorManager" Title="英文产品颜色" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server" />
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><td class="tableBody1" width="20%">颜色名称</td><td><asp:TextBox ID="ColorName_Input" runat="server" CssClass="form" Width="200px" /></td></tr>
    <tr><td class="tableBody1">颜色图片</td><td><asp:TextBox ID="txtColorPhotoUrl" runat="server" CssClass="form" Width="400px" />
        <input type="button" class="button" value="上传图片" onclick="showPopWin('../../UploadPic.aspx?Type=pro', 400, 120, function(v){if(v)document.getElementById('<%= txtColorPhotoUrl.ClientID %>').value=v;})" /></td></tr>
    <tr><td class="tableBody1">产品小图<br />(每行一个)</td><td><asp:TextBox ID="txtProAllOtherPhotoUrl" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="5" /></td></tr>
    <tr><td class="tableBody1">产品大图<br />(与小图逐行对应)</td><td><asp:TextBox ID="txtProAllOtherBPhotoUrl" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="5" /></td></tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center">
    <tr><td><asp:Button ID="Button1" runat="server" CssClass="button" Text="提交" OnClick="Button1_Click" /></td></tr>
</table>
</asp:Content>
