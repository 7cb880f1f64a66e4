<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_New_AdminNewManger" ValidateRequest="false" Title="新闻管理" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">新闻分类</th>
        <td>&nbsp;<asp:TextBox ID="ClassId_Input" runat="server" CssClass="form" ReadOnly="true" /><asp:HiddenField ID="HFClassId" runat="server" />
            <input type="button" class="button" value="选择分类" onclick="var f = this.parentNode.getElementsByTagName('input'); showPopWin('NewTree.aspx', 300, 400, function (v) { if (v && v[0] != '0') { f[0].value = v[1]; f[1].value = v[0]; } })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">标　　题</th>
        <td>&nbsp;<asp:TextBox ID="Title_Input" runat="server" CssClass="form" Width="500px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">作　　者</th>
        <td>&nbsp;<asp:TextBox ID="Plusher_Input" runat="server" CssClass="form" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">来　　源</th>
        <td>&nbsp;<asp:TextBox ID="NewSource_Input" runat="server" CssClass="form" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">属　　性</th>
        <td>&nbsp;<asp:CheckBox ID="IsFirst_Input" runat="server" Text="首页" /> <asp:CheckBox ID="IsShowFont_Input" runat="server" Text="醒目" /> <asp:CheckBox ID="IsPic_Input" runat="server" Text="图片" /> <asp:CheckBox ID="IsRec_Input" runat="server" Text="推荐" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">浏览权限</th>
        <td>&nbsp;<asp:Literal ID="LiNewRole" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">发布时间</th>
        <td>&nbsp;<asp:TextBox ID="AddDate_Input" runat="server" CssClass="form" onclick="setday(this)" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">内　　容</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="NewContent_Input" runat="server" Width="600px" Height="350px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">新闻图片</th>
        <td>&nbsp;<asp:TextBox ID="PhotoUrl_Input" runat="server" CssClass="form" Width="300px" />
            <input type="button" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">首页图片</th>
        <td>&nbsp;<asp:TextBox ID="NewIndexPic_Value" runat="server" CssClass="form" Width="300px" />
            <input type="button" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">关 键 字</th>
        <td>&nbsp;<asp:TextBox ID="NewKey_Input" runat="server" CssClass="form" Width="500px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">描　　述</th>
        <td>&nbsp;<asp:TextBox ID="NewDesp_Input" runat="server" CssClass="form" Width="500px" TextMode="MultiLine" Rows="4" /></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
