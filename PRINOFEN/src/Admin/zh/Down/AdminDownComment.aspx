<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Down_AdminDownComment" Title="下载留言" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left">下载留言列表</th>
    </tr>
    <tr>
        <td class="tableBody1">
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowSorting="True"
                OnSorting="GridView1_Sorting" Width="100%">
                <Columns>
                    <asp:TemplateField HeaderText="删除">
                        <ItemTemplate><input type="checkbox" name="CheckBox" value="<%#Eval("ID")%>" /></ItemTemplate>
                        <ItemStyle Width="6%" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="Id" ReadOnly="True" />
                    <asp:TemplateField HeaderText="标题" SortExpression="DTitle">
                        <ItemTemplate><a href="DownReply.aspx?CMD=List&CommId=<%#Eval("ID")%>"><%#Eval("DTitle")%></a></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="下载">
                        <ItemTemplate><%# ReturnDownName(Convert.ToInt32(Eval("DId")), Convert.ToInt32(Eval("DLanguage"))) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="DUserName" HeaderText="留言人" SortExpression="DUserName" />
                    <asp:BoundField DataField="DAddDate" HeaderText="留言时间" SortExpression="DAddDate" DataFormatString="{0:yyyy-MM-dd}" />
                    <asp:TemplateField HeaderText="回复">
                        <ItemTemplate><a href="DownReply.aspx?CMD=Edit&CommId=<%#Eval("ID")%>">回复</a></ItemTemplate>
                        <ItemStyle CssClass="td_bg" Width="7%" />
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
