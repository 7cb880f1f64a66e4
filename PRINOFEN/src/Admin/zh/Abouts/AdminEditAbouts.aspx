<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Abouts_AdminEditAbouts" ValidateRequest="false" Title="企业简介" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">标　　题</th>
        <td>&nbsp;<asp:TextBox ID="Title_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">发布时间</th>
        <td>&nbsp;<asp:TextBox ID="AddDate_Input" runat="server" CssClass="form" onclick="setday(this)"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">静态文件名</th>
        <td>&nbsp;<asp:TextBox ID="FileName_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">模板文件名</th>
        <td>&nbsp;<asp:TextBox ID="TemPlate_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">所属分组</th>
        <td>&nbsp;<asp:TextBox ID="Group_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">图　　片</th>
        <td>&nbsp;<asp:TextBox ID="AboutBigPic_Value" runat="server" CssClass="form" Width="400px"></asp:TextBox>
            <input type="button" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">内　　容</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="AContent_Iput" runat="server" Width="560px" Height="350px" /></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
