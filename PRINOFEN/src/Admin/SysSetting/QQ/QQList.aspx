<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_QQ_QQList" Title="在线客服" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <th class="tableHeaderText" height="24" align="left"><a href="QQManger.aspx?CMD=New">添加QQ客服</a></th>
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
                    <asp:BoundField DataField="Num" HeaderText="QQ号码" />
                    <asp:BoundField DataField="AsName" HeaderText="名称" />
                    <asp:BoundField DataField="State" HeaderText="在线" />
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                            <a href="QQManger.aspx?CMD=List&QId=<%#Eval("ID")%>">查看</a>
                            <a href="QQManger.aspx?CMD=Edit&QId=<%#Eval("ID")%>">编辑</a>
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
</table>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr><th class="tableHeaderText" height="26" colspan="2">QQ</th></tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">号　　码</th>
        <td>&nbsp;<asp:TextBox ID="Num_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">名　　称</th>
        <td>&nbsp;<asp:TextBox ID="AsName_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">在线提示</th>
        <td>&nbsp;<asp:TextBox ID="OnLine_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">离线提示</th>
        <td>&nbsp;<asp:TextBox ID="UnLine_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="button1" runat="server" CssClass="button" OnClick="button1_Click" Text="保存" /></td>
    </tr>
    <tr><th class="tableHeaderText" height="26" colspan="2">旺旺</th></tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">号　　码</th>
        <td>&nbsp;<asp:TextBox ID="WWNum_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">名　　称</th>
        <td>&nbsp;<asp:TextBox ID="WWAsName_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">在线提示</th>
        <td>&nbsp;<asp:TextBox ID="WWOnLine_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" width="20%" height="26">离线提示</th>
        <td>&nbsp;<asp:TextBox ID="WWUnLine_Input" runat="server" CssClass="form"></asp:TextBox></td>
    </tr>
    <tr>
        <td height="30"></td>
        <td>&nbsp;<asp:Button ID="button3" runat="server" CssClass="button" OnClick="button3_Click" Text="保存" /></td>
    </tr>
</table>
</asp:Content>
