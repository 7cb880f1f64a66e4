<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_FontUser_FontUserList" Title="会员列表" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left">会员列表</th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowSorting="True"
                OnSorting="GridView1_Sorting" Width="98%">
                <Columns>
                    <asp:TemplateField HeaderText="选择">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="Id" />
                    <asp:BoundField DataField="UserName" HeaderText="用户名" SortExpression="UserName" />
                    <asp:TemplateField HeaderText="等级">
                        <ItemTemplate><%# ReturnRoleName(Convert.ToInt32(Eval("RoleId"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Email" HeaderText="Email" SortExpression="Email" />
                    <asp:BoundField DataField="LockUser" HeaderText="锁定" SortExpression="LockUser" />
                    <asp:BoundField DataField="RegDate" HeaderText="注册时间" SortExpression="RegDate" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                            <a href="FontUserManger.aspx?CMD=List&UserId=<%#Eval("ID")%>">查看</a>
                            <a href="FontUserManger.aspx?CMD=Edit&UserId=<%#Eval("ID")%>">编辑</a>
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
            <asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="锁定/解锁" />
        </td>
    </tr>
</table>
</asp:Content>
