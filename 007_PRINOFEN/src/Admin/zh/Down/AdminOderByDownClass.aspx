<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Down_AdminOderByDownClass" Title="下载分类排序" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Order" HeadText="分类排序" Selected="True">
    <Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">当前位置</th>
        <td class="tableBody1"><asp:Label ID="CatListTitle" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText">同级分类</th>
        <td class="tableBody1">
            <asp:ListBox ID="OrderByListItems" runat="server" SelectionMode="Multiple" Width="300px" />
            <input type="button" class="button" value="上移" onclick="var l=document.getElementById('<%= OrderByListItems.ClientID %>'),i=l.selectedIndex;if(i>0)l.insertBefore(l.options[i],l.options[i-1]);" />
            <input type="button" class="button" value="下移" onclick="var l=document.getElementById('<%= OrderByListItems.ClientID %>'),i=l.selectedIndex;if(i>=0&&i<l.options.length-1)l.insertBefore(l.options[i+1],l.options[i]);" />
        </td>
    </tr>
    <tr>
        <td></td>
        <td><asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click" Text="保存排序" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
