<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Down_EnAmminDownManger" ValidateRequest="false" Title="下载" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Base" HeadText="基本信息" Selected="True">
    <Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">所属分类</th>
        <td class="tableBody1">
            <asp:HiddenField ID="HFClassID" runat="server" ClientIDMode="Static" />
            <asp:TextBox ID="DClassID_Input" runat="server" CssClass="form" ReadOnly="True" ClientIDMode="Static" />
            <select onchange="document.getElementById('HFClassID').value=this.value;document.getElementById('DClassID_Input').value=this.value==''?'':this.options[this.selectedIndex].text;">
                <option value="">选择分类</option>
                <% foreach (GALVATRA.Model.EnDownClass c in bllEnDownClass.GetAllIlist()) { %><option value="<%= c.ID %>"><%= c.EnClassName %></option><% } %>
            </select>
        </td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">名称</th>
        <td class="tableBody1"><asp:TextBox ID="DName_Input" runat="server" CssClass="form" Width="400px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">软件类别</th>
        <td class="tableBody1"><asp:TextBox ID="Softclass_Input" runat="server" CssClass="form" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">软件语言</th>
        <td class="tableBody1"><asp:TextBox ID="Language_Input" runat="server" CssClass="form" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">运行环境</th>
        <td class="tableBody1"><asp:TextBox ID="DSystem_Input" runat="server" CssClass="form" Width="400px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">下载次数</th>
        <td class="tableBody1"><asp:TextBox ID="Hits_Input" runat="server" CssClass="form" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">发布时间</th>
        <td class="tableBody1"><asp:TextBox ID="AddDate_Input" runat="server" CssClass="form" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">内容</th>
        <td class="tableBody1"><FCKeditorV2:FCKeditor ID="DContent_Input" runat="server" Width="520px" Height="300px" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem2" runat="server" ContentName="File" HeadText="图片与文件">
    <Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">图片</th>
        <td class="tableBody1">
            <asp:TextBox ID="PhotoUrl_Input" runat="server" CssClass="form" Width="400px" ClientIDMode="Static" />
            <input type="button" class="button" value="上传图片" onclick="showPopWin('../../UploadPic.aspx', 420, 160, function(v){document.getElementById('PhotoUrl_Input').value=v;});" />
        </td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">下载地址</th>
        <td class="tableBody1">
            <asp:TextBox ID="DownloadUrl_Input" runat="server" CssClass="form" Width="400px" ClientIDMode="Static" />
            <input type="button" class="button" value="上传文件" onclick="showPopWin('../../UploadFile.aspx', 420, 200, function(v){document.getElementById('DownloadUrl_Input').value=v;});" />
        </td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">文件大小</th>
        <td class="tableBody1"><asp:TextBox ID="FileSize_Input" runat="server" CssClass="form" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem3" runat="server" ContentName="Seo" HeadText="关键字与描述">
    <Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">关键字</th>
        <td class="tableBody1"><asp:TextBox ID="DKey_Input" runat="server" CssClass="form" Width="400px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">描述</th>
        <td class="tableBody1"><asp:TextBox ID="DDescp_Input" runat="server" CssClass="form" TextMode="MultiLine" Rows="4" Width="400px" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td><asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
