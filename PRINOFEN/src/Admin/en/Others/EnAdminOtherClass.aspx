<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Others_EnAdminOtherClass" Title="英文其他信息分类" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left">英文其他信息分类列表 <a href="EnAddOtherClass.aspx">添加顶级分类</a> <a href="EnAdminOrderByOtherClass.aspx">顶级分类排序</a></th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="98%" OnRowDataBound="GridView1_RowDataBound">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="分类名称">
                        <ItemTemplate><asp:Literal ID="LitFirst" runat="server" /><a href="EnAdminEditOtherClass.aspx?EnOtherClassID=<%#Eval("ID")%>"><%#Eval("EnClassName")%></a></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="上级分类">
                        <ItemTemplate><%#ReturnClassName(Convert.ToInt32(Eval("EnClassParentId")))%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate><a href="EnAddOtherClass.aspx?EnOtherClassID=<%#Eval("ID")%>">添加子类</a> <a href="EnAdminOrderByOtherClass.aspx?EnOtherClassID=<%#Eval("ID")%>">子类排序</a></ItemTemplate>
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
</asp:Content>
