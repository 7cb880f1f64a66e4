<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_Comm_WebComment" Title="留言管理" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left">留言列表</th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowSorting="True" OnSorting="GridView1_Sorting" Width="98%">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("id")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="Title" HeaderText="标题" SortExpression="Title" />
                    <asp:TemplateField HeaderText="状态" SortExpression="State">
                        <ItemTemplate><%#ReturnState(Convert.ToString(Eval("State")), Convert.ToString(Eval("id")))%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="UserName" HeaderText="留言人" SortExpression="UserName" />
                    <asp:BoundField DataField="AddDate" HeaderText="时间" SortExpression="AddDate" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate><a href="Reply.aspx?CMD=List&CommId=<%#Eval("id")%>">查看</a> <a href="Reply.aspx?CMD=Edit&CommId=<%#Eval("id")%>">回复</a></ItemTemplate>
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
