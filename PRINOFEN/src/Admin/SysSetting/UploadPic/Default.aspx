<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_UploadPic_Default" Title="上传图片管理" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<link type="text/css" rel="Stylesheet" href="/Admin/Style/Css.css" />
<script type="text/javascript" src="/Admin/js/checkform.js"></script>
<script type="text/javascript">
// Opens the delete popup for a file (its full path); the list reloads when it was deleted.
function ShowDepartID(fullname) {
    showPopWin("DeleteFile.aspx?fullname=" + encodeURIComponent(fullname), 360, 120, function (v) { if (v == "yes") location.reload(); });
}
</script>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr>
        <td class="tableBody1">当前目录：<asp:Label ID="lblCurrentPath" runat="server"></asp:Label>
            &nbsp;<asp:Label ID="upLink" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td>
            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="98%"
                OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
                <Columns>
                    <asp:TemplateField HeaderText="序号">
                        <ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="名称">
                        <ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text='<%# Eval("Name") %>'></asp:LinkButton></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Size" HeaderText="大小" />
                    <asp:BoundField DataField="CreationDate" HeaderText="创建时间" />
                </Columns>
            </asp:GridView>
        </td>
    </tr>
</table>
</asp:Content>
