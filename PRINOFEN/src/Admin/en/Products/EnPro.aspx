<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Products_EnPro" Title="英文产品列表" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="List" HeadText="产品列表" Selected="True">
<Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left"><a href="EnAdminProManager.aspx?CMD=New">添加产品</a> <a href="EnProSort.aspx">产品排序</a> <a href="EnAdminProClass.aspx">产品分类</a></th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowSorting="True" OnSorting="GridView1_Sorting">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="ID" />
                    <asp:TemplateField HeaderText="产品名称" SortExpression="EnProShortName">
                        <ItemTemplate><a href="EnAdminProManager.aspx?CMD=List&EnProId=<%# Eval("ID") %>"><%# Eval("EnProShortName") %></a></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="EnProNum" HeaderText="编号" SortExpression="EnProNum" />
                    <asp:TemplateField HeaderText="分类">
                        <ItemTemplate><%# ReturnEnClassName(Convert.ToInt32(Eval("EnProClassId"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="EnProSortOrder" HeaderText="排序" SortExpression="EnProSortOrder" />
                    <asp:BoundField DataField="EnProAddDate" HeaderText="添加时间" SortExpression="EnProAddDate" DataFormatString="{0:yyyy-MM-dd}" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate><a href="EnAdminProManager.aspx?CMD=Edit&EnProId=<%# Eval("ID") %>">编辑</a> | <a href="EnAdminProColor.aspx?EnProId=<%# Eval("ID") %>">颜色</a></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </td>
    </tr>
    <tr>
        <td align="center">
            <cc1:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged"
                CssClass="pager" CurrentPageButtonClass="cpb" PrevPageText=" 上页 " NextPageText=" 下页 "
                FirstPageText=" 首页 " LastPageText=" 尾页 " HorizontalAlign="Center">
            </cc1:AspNetPager>
        </td>
    </tr>
    <tr>
        <td><asp:Button ID="Button2" runat="server" CssClass="button" Text="删除" OnClick="Button2_Click" /></td>
    </tr>
</table>
</Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem2" runat="server" ContentName="Query" HeadText="查询">
<Content>
    产品名称：<asp:TextBox ID="query_input" runat="server" CssClass="form" />
    <asp:Button ID="Button1" runat="server" CssClass="button" Text="查询" OnClick="Button1_Click" />
</Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
