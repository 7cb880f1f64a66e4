<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_QQ_QQManger" Title="QQ客服" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">QQ号码</th>
        <td>&nbsp;<asp:TextBox ID="Num_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">名　　称</th>
        <td>&nbsp;<asp:TextBox ID="AsName_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">风　　格</th>
        <td>&nbsp;<input type="radio" name="qstyle" id="radio1" value="1" checked="checked" />1
            <input type="radio" name="qstyle" id="radio2" value="2" />2
            <input type="radio" name="qstyle" id="radio3" value="3" />3
            <script type="text/javascript">var qs = document.getElementById('<%= qstyleid %>'); if (qs) qs.checked = true;</script></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">状　　态</th>
        <td>&nbsp;<asp:RadioButton ID="State1" runat="server" GroupName="State" Text="在线" />
            <asp:RadioButton ID="State2" runat="server" GroupName="State" Text="离线" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">在线提示</th>
        <td>&nbsp;<asp:TextBox ID="OnLine_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">离线提示</th>
        <td>&nbsp;<asp:TextBox ID="UnLine_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
