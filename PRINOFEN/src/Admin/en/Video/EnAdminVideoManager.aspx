<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Video_EnAdminVideoManager" ValidateRequest="false" Title="视频" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Base" HeadText="基本信息" Selected="True">
    <Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">所属分类</th>
        <td>&nbsp;<asp:TextBox ID="VClassID_Input" runat="server" CssClass="form" ReadOnly="true"></asp:TextBox>
            <asp:HiddenField ID="HFClassID" runat="server" />
            <input type="button" class="button" value="选择分类" onclick="var f = this.parentNode.getElementsByTagName('input'); showPopWin('EnVideoTree.aspx', 300, 400, function (v) { if (v && v[0] != '0') { f[0].value = v[1]; f[1].value = v[0]; } })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">名　　称</th>
        <td>&nbsp;<asp:TextBox ID="VName_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">视频类别</th>
        <td>&nbsp;<asp:TextBox ID="Videoclass_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">点 击 数</th>
        <td>&nbsp;<asp:TextBox ID="Hits_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">模　　板</th>
        <td>&nbsp;<asp:TextBox ID="VTemplate_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">发布时间</th>
        <td>&nbsp;<asp:TextBox ID="AddDate_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">内　　容</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="VContent_Input" runat="server" Width="560px" Height="300px" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem2" runat="server" ContentName="File" HeadText="图片与视频">
    <Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">图　　片</th>
        <td>&nbsp;<asp:TextBox ID="PhotoUrl_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox>
            <input type="button" id="Buttonb" runat="server" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">视频地址</th>
        <td>&nbsp;<asp:TextBox ID="VideoPlayUrl_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox>
            <input type="button" class="button" value="上传视频" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadFile.aspx', 420, 200, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">其他播放地址</th>
        <td>&nbsp;<asp:TextBox ID="OtherPlayUrl_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">播放时长</th>
        <td>&nbsp;<asp:TextBox ID="PlayTime_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">文件大小</th>
        <td>&nbsp;<asp:TextBox ID="FileSize_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem3" runat="server" ContentName="Seo" HeadText="关键字与描述">
    <Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">关 键 字</th>
        <td>&nbsp;<asp:TextBox ID="VKey_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">描　　述</th>
        <td>&nbsp;<asp:TextBox ID="VDescp_Input" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="3"></asp:TextBox></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
