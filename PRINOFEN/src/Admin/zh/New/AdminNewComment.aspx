<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_New_AdminNewComment" Title="新闻评论" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table border="0" cellpadding="2" cellspacing="1" class="tableBorder" align="center" width="98%">
    <tr>
        <th class="tableHeaderText" height="24" align="left">新闻评论列表</th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowSorting="True" OnSorting="GridView1_Sorting" Width="98%">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("id")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="NTitle" HeaderText="标题" SortExpression="NTitle" />
                    <asp:TemplateField HeaderText="新闻" SortExpression="NNewId">
                        <ItemTemplate><%#ReturnNewName(Convert.ToInt32(Eval("NNewId")), Convert.ToInt32(Eval("NLanguang")))%></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="NUserName" HeaderText="评论人" SortExpression="NUserName" />
                    <asp:BoundField DataField="NAddDate" HeaderText="时间" SortExpression="NAddDate" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate><a href="NewReply.aspx?CMD=List&CommId=<%#Eval("id")%>">查看</a> <a href="NewReply.aspx?CMD=Edit&CommId=<%#Eval("id")%>">回复</a></ItemTemplate>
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
