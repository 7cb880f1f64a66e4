<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Products_AdminProColorManager" Title="产品颜色" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">颜色名称</th>
        <td>&nbsp;<asp:TextBox ID="ColorName_Input" runat="server" CssClass="form" Width="200px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">颜色图片</th>
        <td>&nbsp;<asp:TextBox ID="txtColorPhotoUrl" runat="server" CssClass="form" Width="400px" />
            <input type="button" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx?Type=pro', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">产品小图<br />(每行一个)</th>
        <td>&nbsp;<asp:TextBox ID="txtProAllOtherPhotoUrl" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="5" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">产品大图<br />(与小图逐行对应)</th>
        <td>&nbsp;<asp:TextBox ID="txtProAllOtherBPhotoUrl" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="5" /></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
