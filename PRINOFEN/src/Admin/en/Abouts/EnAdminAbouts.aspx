<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Abouts_EnAdminAbouts" Title="企业简介" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left"><a href="EnAdminEditAbouts.aspx?CMD=New">添加企业简介</a></th>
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
                    <asp:BoundField DataField="EnTitle" HeaderText="标题" SortExpression="EnTitle" />
                    <asp:BoundField DataField="EnFileName" HeaderText="静态文件" SortExpression="EnFileName" />
                    <asp:BoundField DataField="EnTemplate" HeaderText="模板" SortExpression="EnTemplate" />
                    <asp:BoundField DataField="EnOrderBy" HeaderText="排序" SortExpression="EnOrderBy" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                            <a href="EnAdminEditAbouts.aspx?CMD=List&IDX=<%#Eval("ID")%>">查看</a>
                            <a href="EnAdminEditAbouts.aspx?CMD=Edit&IDX=<%#Eval("ID")%>">编辑</a>
                            <a href="EnAdminAboutsCreate.aspx?IDX=<%#Eval("ID")%>">生成</a>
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
            <asp:Button ID="Button3" runat="server" CssClass="button" OnClick="Button3_Click" Text="生成静态页" />
        </td>
    </tr>
</table>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><th colspan="2" class="tableHeaderText" height="24">排序</th></tr>
    <tr>
        <td width="40%"><asp:ListBox ID="OrderByListItems" runat="server" SelectionMode="Multiple" Width="300px" /></td>
        <td><input type="button" class="button" value="上移" onclick="moveItem('<%= OrderByListItems.ClientID %>', -1)" /><br /><br />
            <input type="button" class="button" value="下移" onclick="moveItem('<%= OrderByListItems.ClientID %>', 1)" /></td>
    </tr>
    <tr><td colspan="2"><asp:Button ID="Button1" runat="server" CssClass="button" Text="保存排序" OnClick="Button1_Click" /></td></tr>
</table>
</asp:Content>
