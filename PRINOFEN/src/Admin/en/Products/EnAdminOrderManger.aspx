<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="PRINOFEN.Web.Admin_en_Products_EnAdminOrderManger" Title="英文订单处理" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><th class="tableHeaderText" height="24" align="left"><a href="EnAdminOrderList.aspx">订单列表</a> &gt; 订单 <%= Server.HtmlEncode(OrderNum) %></th></tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%">
                <Columns>
                    <asp:TemplateField HeaderText="产品编号">
                        <ItemTemplate><%# GetProMessage(Convert.ToInt32(Eval("Product_Id")), 1) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="产品名称">
                        <ItemTemplate><%# GetProMessage(Convert.ToInt32(Eval("Product_Id")), 2) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Color" HeaderText="颜色" />
                    <asp:BoundField DataField="Size" HeaderText="尺寸" />
                    <asp:BoundField DataField="Product_Num" HeaderText="数量" />
                    <asp:BoundField DataField="Price" HeaderText="单价" />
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
        <td>订单状态：<asp:RadioButton ID="rd1" runat="server" GroupName="OState" Text="等待处理" /> <asp:RadioButton ID="rd2" runat="server" GroupName="OState" Text="等待收货" /> <asp:RadioButton ID="rd3" runat="server" GroupName="OState" Text="收货成功" />
            <asp:Button ID="Button1" runat="server" CssClass="button" Text="提交" OnClick="Button1_Click" /></td>
    </tr>
</table>
</asp:Content>
