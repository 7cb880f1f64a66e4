<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Products_AdminOrderList" Title="订单列表" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left">订单列表</th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowSorting="True" OnSorting="GridView1_Sorting">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="订单号" SortExpression="OrderNum">
                        <ItemTemplate><a href="AdminOrderManger.aspx?OrderId=<%# Eval("ID") %>&OrderNum=<%# Server.UrlEncode(Eval("OrderNum") + "") %>"><%# Eval("OrderNum") %></a></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="收货人" SortExpression="OrderUserName">
                        <ItemTemplate><a href="UserInfo.aspx?UserId=<%# Eval("UserId") %>&OrderNum=<%# Server.UrlEncode(Eval("OrderNum") + "") %>"><%# Eval("OrderUserName") %></a></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="OrderTel" HeaderText="电话" />
                    <asp:BoundField DataField="OPriceCount" HeaderText="金额" SortExpression="OPriceCount" />
                    <asp:BoundField DataField="OrderDate" HeaderText="下单时间" SortExpression="OrderDate" />
                    <asp:TemplateField HeaderText="状态" SortExpression="OState">
                        <ItemTemplate><%# ReturnState(Convert.ToInt32(Eval("OState"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="OrderSentTime" HeaderText="处理时间" />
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
