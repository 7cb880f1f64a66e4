<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_AdminUser_AdminUser" Title="管理员列表" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="List" HeadText="管理员列表" Selected="True">
<Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left"><a href="AddAdminUser.aspx">添加管理员</a></th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowSorting="True"
                OnSorting="GridView1_Sorting" Width="98%">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="Id" />
                    <asp:BoundField DataField="UserName" HeaderText="用户名" SortExpression="UserName" />
                    <asp:TemplateField HeaderText="角色">
                        <ItemTemplate><%# ReturnRoleName(Convert.ToInt32(Eval("RoleId"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="LastLoginTime" HeaderText="最后登录" SortExpression="LastLoginTime" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                            <a href="AdminUserManger.aspx?CMD=List&AdminId=<%#Eval("ID")%>">查看</a>
                            <a href="AdminUserManger.aspx?CMD=Edit&AdminId=<%#Eval("ID")%>">编辑</a>
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </td>
    </tr>
    <tr>
        <td align="center">
            <cc1:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged1"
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
