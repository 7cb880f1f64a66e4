<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_SysData_SystemDataSet" Title="系统设置" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr><th class="tableHeaderText" height="26" colspan="2">网站信息</th></tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">网站域名</th>
        <td>&nbsp;<asp:TextBox ID="DomainName_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">安装目录</th>
        <td>&nbsp;<asp:TextBox ID="Dir_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文网站标题</th>
        <td>&nbsp;<asp:TextBox ID="WSTitle_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文网站标题</th>
        <td>&nbsp;<asp:TextBox ID="EnWSTitle_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文公司名称</th>
        <td>&nbsp;<asp:TextBox ID="GcName_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文公司名称</th>
        <td>&nbsp;<asp:TextBox ID="EnGcName_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文地址</th>
        <td>&nbsp;<asp:TextBox ID="GcAdd_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文地址</th>
        <td>&nbsp;<asp:TextBox ID="EnGcAdd_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文联系人</th>
        <td>&nbsp;<asp:TextBox ID="CallRen_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文联系人</th>
        <td>&nbsp;<asp:TextBox ID="EnCallRen_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文联系电话</th>
        <td>&nbsp;<asp:TextBox ID="CallPhone_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文联系电话</th>
        <td>&nbsp;<asp:TextBox ID="EnCallPhone_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文传真</th>
        <td>&nbsp;<asp:TextBox ID="CallFax_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文传真</th>
        <td>&nbsp;<asp:TextBox ID="EnCallFax_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文电话</th>
        <td>&nbsp;<asp:TextBox ID="Phone_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文电话</th>
        <td>&nbsp;<asp:TextBox ID="EnPhone_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">邮编</th>
        <td>&nbsp;<asp:TextBox ID="GcPost_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">Email</th>
        <td>&nbsp;<asp:TextBox ID="GcEmail_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">版权信息</th>
        <td>&nbsp;<asp:TextBox ID="CopyRight_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">ICP备案号</th>
        <td>&nbsp;<asp:TextBox ID="GcICP_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文关键字</th>
        <td>&nbsp;<asp:TextBox ID="GcKey_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文描述</th>
        <td>&nbsp;<asp:TextBox ID="GcDescp_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文关键字</th>
        <td>&nbsp;<asp:TextBox ID="EnGcKey_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文描述</th>
        <td>&nbsp;<asp:TextBox ID="EnGcDescp_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="保存网站信息" /></td>
    </tr>
    <tr><th class="tableHeaderText" height="26" colspan="2">系统设置</th></tr>
    <tr>
        <th class="tableHeaderText" height="26">生成静态首页</th>
        <td>&nbsp;<asp:CheckBox ID="chishtml" runat="server" Text="是" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">地图坐标</th>
        <td>&nbsp;<asp:TextBox ID="tbmap" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文首页模板</th>
        <td>&nbsp;<asp:TextBox ID="Tem_Index" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">中文首页文件</th>
        <td>&nbsp;<asp:TextBox ID="Tem_CIndex" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文首页模板</th>
        <td>&nbsp;<asp:TextBox ID="Tem_EnIndex" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">英文首页文件</th>
        <td>&nbsp;<asp:TextBox ID="Tem_EnCIndex" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">其他缩略图尺寸(宽,高)</th>
        <td>&nbsp;<asp:TextBox ID="ThumbSize_Other" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">产品缩略图尺寸(宽,高)</th>
        <td>&nbsp;<asp:TextBox ID="ThumbSize_Pro" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click" Text="保存系统设置" /></td>
    </tr>
    <tr><th class="tableHeaderText" height="26" colspan="2">RSS</th></tr>
    <tr>
        <th class="tableHeaderText" height="26">新闻RSS</th>
        <td>&nbsp;<asp:CheckBox ID="cbrss" runat="server" Text="中文（sitemap.xml；不选为英文 ensitemap.xml）" /></td>
    </tr>
    <tr>
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="Button3" runat="server" CssClass="button" OnClick="Button3_Click" Text="生成RSS" /></td>
    </tr>
</table>
</asp:Content>
