<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup
="true" Inherits="Admin_en_Jobs_EnJob" debug="true" Title="无标题页" %>

<%@ Register Assembly="DataLayer" Namespace="DataLayer.WebControls" TagPrefix="cc1" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
    <cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
    </cc1:HeadMenuWebControls>
<br />
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="List" 
    HeadText="招聘列表" Selected="True">
    <Content>
<table border="0" cellpadding="2" cellspacing="1" class="tableBorder" align="Center"
    width="98%">
    <tr>
        <th height="24" colspan="5">
              <table width="98%" border="0" align="Center" cellpadding="2" cellspacing="1">
                <tr>
                    <td height="24" align="left" class="tableBody1">
                        <asp:GridView ID="GridView1" ForeColor="#333333" runat="server" 
                            AutoGenerateColumns="False" AllowPaging="True" 
                        onsorting="GridView1_Sorting" Width="98%">
                        <Columns>
                            <asp:TemplateField HeaderText="删除">
                                <ItemTemplate>
                                    <input type="checkbox" name="CheckBox" value="<%#Eval("id")%>" />
                                </ItemTemplate>
                                <ItemStyle Width="6%" />
                            </asp:TemplateField>
                            <asp:BoundField DataField="id" HeaderText="记录ID" SortExpression="ID" 
                                ReadOnly="True">
                                <ItemStyle Width="10%" />
                            </asp:BoundField>
                            <asp:BoundField DataField="JobPosition" HeaderText="标题" 
                                SortExpression="JobPosition">
                                <HeaderStyle Width="35%" />
                            </asp:BoundField>
                            <asp:BoundField DataField="AddDate" 
                                HeaderText="发布时间" SortExpression="AddDate">
                                <HeaderStyle Width="45%" />
                            </asp:BoundField>
                            <asp:TemplateField HeaderText="编辑">
                                <HeaderStyle Height="16px" />
                                <ItemTemplate>
                                    <a href="EnAdminJobManager.aspx?CMD=Edit&JobId=<%#Eval("id")%>">编辑</a>
                                </ItemTemplate>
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
        <tr id="managebtn">
        <td width="20%">
        <asp:Button ID="Button2" runat="server" CssClass="button" OnClick="Button2_Click"
                                Text="删除" />
        </td>
        <td>
        </td>
    </tr>
              </table>
        </th>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem2" runat="server" ContentName="Query" 
    HeadText="查询">
    <Content>
                    <asp:TextBox ID="query_input" Visible="false" ValidationGroup="adminLogin" 
                     runat="server" CssClass="form"></asp:TextBox>
                    <asp:Button ID="Button1" Visible="false" ValidationGroup="adminLogin" runat="server" 
                     CssClass="button" OnClick="Button1_Click" Text="查询" />
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
</asp:Content>
