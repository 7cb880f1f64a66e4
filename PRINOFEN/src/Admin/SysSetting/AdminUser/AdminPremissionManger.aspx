<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_AdminUser_AdminPremissionManger" Title="角色权限" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Premission" HeadText="角色权限" Selected="True">
<Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th height="26" colspan="5">角色：<asp:Label ID="RoleName_Txt" runat="server"></asp:Label></th>
    </tr>
    <tr class="table_none" align="center">
        <th>页面</th><th>浏览</th><th>添加</th><th>修改</th><th>删除</th>
    </tr>
    <%= CreateTable() %>
    <tr id="ButtonTr_End" runat="server" visible="false">
        <td></td>
        <td colspan="4"><asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="保存" /></td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
