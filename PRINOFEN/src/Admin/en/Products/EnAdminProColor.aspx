<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="PRINOFEN.Web.Admin_en_Products_EnAdminProColor" Title="英文产品颜色" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left">产品颜色列表</th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="颜色名称">
                        <ItemTemplate><a href="AdminProColorManager.aspx?CMD=Edit&ColId=<%# Eval("ID") %>&EnProId=<%# EnProId %>"><%# Eval("ColorName") %></a></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="颜色图片">
                        <ItemTemplate><img src="<%# ReturnImgSrc(Eval("ColorPhotoUrl") + "") %>" class="preview" alt="" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="默认">
                        <ItemTemplate><%# ReturnIsDefault(Eval("IsDefault").ToString()) %></ItemTemplate>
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
