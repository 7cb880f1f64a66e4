<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Others_EnOtherManger" ValidateRequest="false" Title="其他信息" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">所属分类</th>
        <td>&nbsp;<asp:TextBox ID="EnOtherClassId_Input" runat="server" CssClass="form" ReadOnly="true"></asp:TextBox>
            <asp:HiddenField ID="HFOtherClassId" runat="server" />
            <input type="button" class="button" value="选择分类" onclick="var f = this.parentNode.getElementsByTagName('input'); showPopWin('EnOtherTree.aspx', 300, 400, function (v) { if (v && v[0] != '0') { f[0].value = v[1]; f[1].value = v[0]; } })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">标　　题</th>
        <td>&nbsp;<asp:TextBox ID="EnOtherTitle_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">发布时间</th>
        <td>&nbsp;<asp:TextBox ID="EnAddDate_Input" runat="server" CssClass="form" onclick="setday(this)"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">来　　源</th>
        <td>&nbsp;<asp:TextBox ID="OtherSource_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">图　　片</th>
        <td>&nbsp;<asp:TextBox ID="OtherBigPic_Value" runat="server" CssClass="form" Width="400px"></asp:TextBox>
            <input type="button" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx?Type=other', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">内　　容</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="FCKOtherContent" runat="server" Width="560px" Height="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">关 键 字</th>
        <td>&nbsp;<asp:TextBox ID="EnOtherKey_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">描　　述</th>
        <td>&nbsp;<asp:TextBox ID="EnOtherDescp_Input" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="3"></asp:TextBox></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
