<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_FlashIndex_FlashManger" Title="首页图片" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">标　　题</th>
        <td>&nbsp;<asp:TextBox ID="PicTitle_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">图　　片</th>
        <td>&nbsp;<asp:TextBox ID="PicUrl_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox>
            <input type="button" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx?Type=other', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">链　　接</th>
        <td>&nbsp;<asp:TextBox ID="PicHref_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
