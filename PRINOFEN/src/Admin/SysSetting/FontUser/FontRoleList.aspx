<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_FontUser_FontRoleList" Title="会员等级" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left"><a href="FontRolesManger.aspx?CMD=New">添加等级</a></th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="98%">
                <Columns>
                    <asp:BoundField DataField="ID" HeaderText="ID" />
                    <asp:BoundField DataField="RoleName" HeaderText="等级名称" />
                    <asp:BoundField DataField="Description" HeaderText="说明" />
                    <asp:BoundField DataField="IsDef" HeaderText="默认" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                            <a href="FontRolesManger.aspx?CMD=List&RoleId=<%#Eval("ID")%>">查看</a>
                            <a href="FontRolesManger.aspx?CMD=Edit&RoleId=<%#Eval("ID")%>">编辑</a>
                        </ItemTemplate>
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
</table>
</asp:Content>
