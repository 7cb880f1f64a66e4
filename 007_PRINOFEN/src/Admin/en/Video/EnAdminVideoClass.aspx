<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Video_EnAdminVideoClass" Title="视频分类" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="List" HeadText="视频分类列表" Selected="True">
    <Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left">
            <a href="EnAddVideoClass.aspx">添加分类</a> | <a href="EnAdminOderByVideoClass.aspx">一级分类排序</a>
        </th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%"
                OnRowDataBound="GridView1_RowDataBound">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="分类名称">
                        <ItemTemplate><asp:Literal ID="LitFirst" runat="server" /><%#Eval("ClassName")%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="上级分类">
                        <ItemTemplate><%# ReturnClassName(Convert.ToInt32(Eval("ClassParentId"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                            <a href="EnAddVideoClass.aspx?VideoClassID=<%#Eval("ID")%>">添加子类</a>
                            <a href="EnAdminEditVideoClass.aspx?VideoClassID=<%#Eval("ID")%>">编辑</a>
                            <a href="EnAdminOderByVideoClass.aspx?VideoClassID=<%#Eval("ID")%>">子类排序</a>
                        </ItemTemplate>
                        <ItemStyle CssClass="td_bg" Width="25%" />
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
        <td>
            <asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click" Text="删除" />
        </td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
