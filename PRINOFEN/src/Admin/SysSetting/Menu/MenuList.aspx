<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_Menu_MenuList" Title="导航菜单" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left"><a href="MenuManger.aspx?CMD=New">添加菜单</a></th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="98%">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="ID" HeaderText="ID" />
                    <asp:BoundField DataField="Title" HeaderText="名称" />
                    <asp:BoundField DataField="Url" HeaderText="地址" />
                    <asp:BoundField DataField="MSort" HeaderText="排序" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                            <a href="MenuManger.aspx?CMD=List&MId=<%#Eval("ID")%>">查看</a>
                            <a href="MenuManger.aspx?CMD=Edit&MId=<%#Eval("ID")%>">编辑</a>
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
    <tr>
        <td><asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click" Text="删除" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">菜单排序</th>
    </tr>
    <tr>
        <td>
            <asp:ListBox ID="OrderByListItems" runat="server" SelectionMode="Multiple" Width="200px"></asp:ListBox>
            <input type="button" class="button" value="上移" onclick="moveItem('<%= OrderByListItems.ClientID %>', -1)" />
            <input type="button" class="button" value="下移" onclick="moveItem('<%= OrderByListItems.ClientID %>', 1)" />
            <asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="保存排序" />
        </td>
    </tr>
</table>
</asp:Content>
