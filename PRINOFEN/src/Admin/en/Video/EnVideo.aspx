<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Video_EnVideo" Title="视频管理" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="List" HeadText="视频列表" Selected="True">
    <Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left"><a href="EnAdminVideoManager.aspx?CMD=New">添加视频</a></th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowSorting="True"
                OnSorting="GridView1_Sorting" Width="100%">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="Id" ReadOnly="True" />
                    <asp:TemplateField HeaderText="名称" SortExpression="VName">
                        <ItemTemplate><a href="EnAdminVideoManager.aspx?CMD=List&videoid=<%#Eval("ID")%>"><%#Eval("VName")%></a></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="分类">
                        <ItemTemplate><%# ReturnClassName(Convert.ToInt32(Eval("VClassID"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Hits" HeaderText="点击数" SortExpression="Hits" />
                    <asp:BoundField DataField="AddDate" HeaderText="发布时间" SortExpression="AddDate" DataFormatString="{0:yyyy-MM-dd}" />
                    <asp:TemplateField HeaderText="编辑">
                        <ItemTemplate><a href="EnAdminVideoManager.aspx?CMD=Edit&videoid=<%#Eval("ID")%>">编辑</a></ItemTemplate>
                        <ItemStyle CssClass="td_bg" Width="7%" />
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
        名称：<asp:TextBox ID="query_input" runat="server" CssClass="form"></asp:TextBox>
        <asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="查询" />
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
