<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_AdminUser_AdminRoleList" Title="管理员角色" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left"><a href="RoleManger.aspx?CMD=New">添加角色</a></th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="98%">
                <Columns>
                    <asp:BoundField DataField="ID" HeaderText="ID" />
                    <asp:BoundField DataField="RoleName" HeaderText="角色名称" />
                    <asp:BoundField DataField="RoleDiscp" HeaderText="角色说明" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                            <a href="RoleManger.aspx?CMD=List&RoleId=<%#Eval("ID")%>">查看</a>
                            <a href="RoleManger.aspx?CMD=Edit&RoleId=<%#Eval("ID")%>">编辑</a>
                            <a href="AdminPremissionManger.aspx?CMD=List&RoleId=<%#Eval("ID")%>">权限</a>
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
