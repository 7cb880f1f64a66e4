<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_SysSetting_Vote_VoteManger" Title="网站投票" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<script type="text/javascript">
// Adds the raw VoteChild{n}/VoteCount{n} inputs up to the number of items typed in Num.
function addVoteItems(num) {
    for (var i = 1; i <= num; i++) {
        if (!document.getElementById('VoteChild' + i)) {
            document.getElementById('VoteItems').insertAdjacentHTML('beforeend', '子项目标题：<input id="VoteChild' + i + '" type="text" name="VoteChild' + i + '" />'
                + '投票数量：<input id="VoteCount' + i + '" type="text" name="VoteCount' + i + '" value="0" /><br>');
        }
    }
}
</script>
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">标　　题</th>
        <td>&nbsp;<asp:TextBox ID="VoteTitle_Input" runat="server" CssClass="form" Width="400px"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">类　　型</th>
        <td>&nbsp;<asp:RadioButton ID="VoteType_1" runat="server" GroupName="VoteType" Text="单选" Checked="true" />
            <asp:RadioButton ID="VoteType_2" runat="server" GroupName="VoteType" Text="多选" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">语　　言</th>
        <td>&nbsp;<asp:RadioButton ID="VLanguage1" runat="server" GroupName="VLanguage" Text="中文" Checked="true" />
            <asp:RadioButton ID="VLanguage2" runat="server" GroupName="VLanguage" Text="英文" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">状　　态</th>
        <td>&nbsp;<asp:CheckBox ID="VState1" runat="server" Text="启用" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">子项目数</th>
        <td>&nbsp;<asp:TextBox ID="Num" runat="server" CssClass="form" Width="60px" onchange="addVoteItems(this.value)"></asp:TextBox></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">子项目</th>
        <td><div id="VoteItems"><asp:Literal ID="aspLit" runat="server"></asp:Literal></div></td>
    </tr>
</table>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
