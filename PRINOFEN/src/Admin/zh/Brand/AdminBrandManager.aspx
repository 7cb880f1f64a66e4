<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Brand_AdminBrandManager" ValidateRequest="false" Title="商标" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">所属分类</th>
        <td>&nbsp;<asp:TextBox ID="BrandClassId_Input" runat="server" CssClass="form" ReadOnly="true"></asp:TextBox>
            <asp:HiddenField ID="HFBrandClassId" runat="server" />
            <input type="button" class="button" value="选择分类" onclick="var f = this.parentNode.getElementsByTagName('input'); showPopWin('BrandTree.aspx', 300, 400, function (v) { if (v && v[0] != '0') { f[0].value = v[1]; f[1].value = v[0]; } })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">商标名称</th>
        <td>&nbsp;<asp:TextBox ID="BName_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">注 册 号</th>
        <td>&nbsp;<asp:TextBox ID="BNo_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">有效期至</th>
        <td>&nbsp;<asp:TextBox ID="BExpirationDate_Input" runat="server" CssClass="form" onclick="setday(this)"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">价　　格</th>
        <td>&nbsp;<asp:TextBox ID="BPrice_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">发布时间</th>
        <td>&nbsp;<asp:TextBox ID="AddDate_Input" runat="server" CssClass="form" onclick="setday(this)"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">图　　片</th>
        <td>&nbsp;<asp:TextBox ID="BrandBigPic_Value" runat="server" CssClass="form" Width="400px"></asp:TextBox>
            <input type="button" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">服务项目</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="FCKBServices" runat="server" Width="560px" Height="200px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">商标介绍</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="FCKBrandContent" runat="server" Width="560px" Height="300px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">关 键 字</th>
        <td>&nbsp;<asp:TextBox ID="BrandKey_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">描　　述</th>
        <td>&nbsp;<asp:TextBox ID="BrandDescp_Input" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="3"></asp:TextBox></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
