<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="PRINOFEN.Web.Admin_SysSetting_Html_MakHtml" Title="生成静态首页" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">生成首页</th>
        <td>&nbsp;<a href="ProgressBarPage.aspx?pagetype=index" target="progress">生成中文首页</a>
            &nbsp;<a href="ProgressBarPage.aspx?pagetype=enindex" target="progress">生成英文首页</a></td>
    </tr>
    <tr>
        <td colspan="2"><iframe name="progress" width="100%" height="120" frameborder="0"></iframe></td>
    </tr>
</table>
</asp:Content>
