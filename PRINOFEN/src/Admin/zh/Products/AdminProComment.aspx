<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Products_AdminProComment" Title="产品评论" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left">产品评论列表</th>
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
                    <asp:TemplateField HeaderText="标题" SortExpression="PTitle">
                        <ItemTemplate><a href="ProReply.aspx?CMD=List&CommId=<%# Eval("ID") %>"><%# Eval("PTitle") %></a></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="产品">
                        <ItemTemplate><%# ReturnProName(Convert.ToInt32(Eval("ProId")), Convert.ToInt32(Eval("PLanguang"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="PUserName" HeaderText="用户" SortExpression="PUserName" />
                    <asp:BoundField DataField="PAddDate" HeaderText="时间" SortExpression="PAddDate" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate><a href="ProReply.aspx?CMD=Edit&CommId=<%# Eval("ID") %>">回复</a></ItemTemplate>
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
</asp:Content>
