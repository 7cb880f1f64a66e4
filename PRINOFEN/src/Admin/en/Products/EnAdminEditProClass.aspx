<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Products_EnAdminEditProClass" Title="修改英文产品分类" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th height="24" class="tableHeaderText" colspan="2"><asp:Label ID="CatListTitle" runat="server" /></th>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">上级分类</th>
        <td>&nbsp;<asp:Label ID="ClassParentName" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">分类名称</th>
        <td>&nbsp;<asp:TextBox ID="ClassName_Input" runat="server" CssClass="form" Width="400px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">关 键 字</th>
        <td>&nbsp;<asp:TextBox ID="ClassKey_Input" runat="server" CssClass="form" Width="400px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">分类描述</th>
        <td>&nbsp;<asp:TextBox ID="ClassDescp_Input" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="4" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">分类图片</th>
        <td>&nbsp;<asp:TextBox ID="ProClassBigPic_Value" runat="server" CssClass="form" Width="400px" />
            <input type="button" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx?Type=pro', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
