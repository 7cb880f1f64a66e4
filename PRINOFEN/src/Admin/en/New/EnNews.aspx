<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_New_EnNews" Title="英文新闻列表" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="List" HeadText="英文新闻列表" Selected="True">
    <Content>
<table border="0" cellpadding="2" cellspacing="1" class="tableBorder" align="center" width="98%">
    <tr>
        <th class="tableHeaderText" height="24" align="left"><a href="EnAdminNewManger.aspx?CMD=New">添加新闻</a></th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowSorting="True" OnSorting="GridView1_Sorting" Width="98%">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("id")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="id" HeaderText="记录ID" SortExpression="ID" />
                    <asp:TemplateField HeaderText="标题" SortExpression="EnTitle">
                        <ItemTemplate><a href="EnAdminNewManger.aspx?CMD=List&NewId=<%#Eval("id")%>"><%#Eval("EnTitle")%></a></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="分类" SortExpression="EnClassId">
                        <ItemTemplate><%#ReturnEnClassName(Convert.ToInt32(Eval("EnClassId")))%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="EnAddDate" HeaderText="发布时间" SortExpression="EnAddDate" />
                    <asp:TemplateField HeaderText="编辑">
                        <ItemTemplate><a href="EnAdminNewManger.aspx?CMD=Edit&NewId=<%#Eval("id")%>">编辑</a></ItemTemplate>
                        <ItemStyle Width="7%" />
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
        <td><asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click" Text="删除" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem2" runat="server" ContentName="Query" HeadText="查询">
    <Content>
        标题：<asp:TextBox ID="query_input" runat="server" CssClass="form" />
        <asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="查询" />
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
