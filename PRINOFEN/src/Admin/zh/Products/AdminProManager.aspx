<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_zh_Products_AdminProManager" ValidateRequest="false" Title="产品管理" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<script type="text/javascript">
function addAtt(num) {
    var i = (parseInt(num.value) || 0) + 1, row = document.createElement('div');
    num.value = i;
    row.innerHTML = "属性：<input type='text' id='proAtt" + i + "' name='proAtt" + i + "'/>值：<input type='text' id='proAttValue" + i + "' name='proAttValue" + i + "'/>";
    document.getElementById('proAtts').appendChild(row);
}
</script>
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Base" HeadText="基本信息" Selected="True">
    <Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">所属分类</th>
        <td>&nbsp;<asp:TextBox ID="ProClassId_Input" runat="server" CssClass="form" ReadOnly="true" />
            <asp:HiddenField ID="HFProClassId" runat="server" />
            <input type="button" class="button" value="选择分类" onclick="var f = this.parentNode.getElementsByTagName('input'); showPopWin('ProTree.aspx', 300, 400, function (v) { if (v && v[0] != '0') { f[0].value = v[1]; f[1].value = v[0]; } })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">产品名称</th>
        <td>&nbsp;<asp:TextBox ID="ProShortName_Input" runat="server" CssClass="form" Width="400px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">产品编号</th>
        <td>&nbsp;<asp:TextBox ID="ProNum_Input" runat="server" CssClass="form" Width="200px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">库　　存</th>
        <td>&nbsp;<asp:TextBox ID="ProGuChun_Input" runat="server" CssClass="form" Width="80px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">状　　态</th>
        <td>&nbsp;<asp:CheckBox ID="ProIsUp_Input" runat="server" Text="上架" /> <asp:CheckBox ID="ProIsRec_Input" runat="server" Text="推荐" /> <asp:CheckBox ID="ProIsNew_Input" runat="server" Text="新品" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">浏览次数</th>
        <td>&nbsp;<asp:TextBox ID="ProLookCount_Input" runat="server" CssClass="form" Width="80px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">排　　序</th>
        <td>&nbsp;<asp:TextBox ID="ProSortOrder_Input" runat="server" CssClass="form" Width="80px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">浏览权限</th>
        <td>&nbsp;<asp:Literal ID="LiProRole" runat="server" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">自定义属性</th>
        <td>&nbsp;属性个数 <asp:TextBox ID="Num" runat="server" CssClass="form" Width="30px" /> <input type="button" class="button" value="添加属性" onclick="addAtt(this.parentNode.getElementsByTagName('input')[0])" />
            <div id="proAtts"><asp:Literal ID="aspLit" runat="server" /></div></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">添加时间</th>
        <td>&nbsp;<asp:TextBox ID="ProAddDate_Input" runat="server" CssClass="form" onclick="setday(this)" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">产品简介</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="ProJianJie_Input" runat="server" Width="600px" Height="150px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">详细内容</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="ProContent_Input" runat="server" Width="600px" Height="300px" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem6" runat="server" ContentName="Price" HeadText="价格">
    <Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">市 场 价</th>
        <td>&nbsp;<asp:TextBox ID="ProPrice_Input" runat="server" CssClass="form" Width="100px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">本 站 价</th>
        <td>&nbsp;<asp:TextBox ID="ProPPice_Input" runat="server" CssClass="form" Width="100px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">会 员 价</th>
        <td>&nbsp;<asp:Literal ID="LiUR" runat="server" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem2" runat="server" ContentName="Pic" HeadText="图片">
    <Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">产品图片</th>
        <td>&nbsp;<asp:TextBox ID="ProBigPic_Value" runat="server" CssClass="form" Width="400px" />
            <input type="button" id="Buttonb" runat="server" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx?Type=pro', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">其它图片<br />(每行一个)</th>
        <td>&nbsp;<asp:TextBox ID="txtProAllOtherPhotoUrl" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="5" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">首页图片</th>
        <td>&nbsp;<asp:TextBox ID="ProIndexPic_Value" runat="server" CssClass="form" Width="400px" />
            <input type="button" id="Buttonbb" runat="server" class="button" value="上传图片" onclick="var t = this.parentNode.getElementsByTagName('input')[0]; showPopWin('../../UploadPic.aspx?Type=pro', 400, 150, function (v) { if (v) t.value = v; })" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem5" runat="server" ContentName="Seo" HeadText="关键字">
    <Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">关 键 字</th>
        <td>&nbsp;<asp:TextBox ID="ProKey_Input" runat="server" CssClass="form" Width="400px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">描　　述</th>
        <td>&nbsp;<asp:TextBox ID="ProDescp_Input" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="4" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem3" runat="server" ContentName="Param" HeadText="特点与参数">
    <Content>
<table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" class="tableBorder">
    <tr>
        <th class="tableHeaderText" width="20%" height="26">产品特点</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="ProFeatures_Input" runat="server" Width="600px" Height="200px" /></td>
    </tr>
    <tr>
        <th class="tableHeaderText" height="26">技术参数</th>
        <td>&nbsp;<FCKeditorV2:FCKeditor ID="ProTechnicalparameters_Input" runat="server" Width="600px" Height="200px" /></td>
    </tr>
</table>
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
<table id="PostButton" runat="server" width="98%" border="0" align="center" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="30"></td>
        <td>&nbsp;<asp:Button ID="Button1" runat="server" CssClass="button" OnClick="Button1_Click" Text="提交" /></td>
    </tr>
</table>
</asp:Content>
