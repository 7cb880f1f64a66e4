<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" Inherits="Admin_en_Products_EnAdminProManager" ValidateRequest="false" Title="英文产品管理" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<script type="text/javascript">
var proBoxes = { classId: '<%= HFProClassId.ClientID %>', className: '<%= ProClassId_Input.ClientID %>', num: '<%= Num.ClientID %>', big: '<%= ProBigPic_Value.ClientID %>', index: '<%= ProIndexPic_Value.ClientID %>' };
function pickClass() { showPopWin('EnProTree.aspx', 300, 400, function (v) { if (v) { document.getElementById(proBoxes.classId).value = v[0]; document.getElementById(proBoxes.className).value = v[1]; } }); }
function upPic(box) { showPopWin('../../UploadPic.aspx?Type=pro', 400, 120, function (v) { if (v) document.getElementById(box).value = v; }); }
function addAtt() {
    var num = document.getElementById(proBoxes.num), i = (parseInt(num.value) || 0) + 1, row = document.createElement('div');
    num.value = i;
    row.innerHTML = "属性：<input type='text' id='proAtt" + i + "' name='proAtt" + i + "'/>值：<input type='text' id='proAttValue" + i + "' name='proAttValue" + i + "'/>";
    document.getElementById('proAtts').appendChild(row);
}
</script>
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server" />
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Base" HeadText="基本信息" Selected="True">
<Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><td class="tableBody1" width="20%">所属分类</td><td><asp:TextBox ID="ProClassId_Input" runat="server" CssClass="form" ReadOnly="true" /><asp:HiddenField ID="HFProClassId" runat="server" />
        <input type="button" class="button" value="选择分类" onclick="pickClass()" /></td></tr>
    <tr><td class="tableBody1">产品名称</td><td><asp:TextBox ID="ProShortName_Input" runat="server" CssClass="form" Width="400px" /></td></tr>
    <tr><td class="tableBody1">产品编号</td><td><asp:TextBox ID="ProNum_Input" runat="server" CssClass="form" Width="200px" /></td></tr>
    <tr><td class="tableBody1">库存</td><td><asp:TextBox ID="ProGuChun_Input" runat="server" CssClass="form" Width="80px" /></td></tr>
    <tr><td class="tableBody1">状态</td><td><asp:CheckBox ID="ProIsUp_Input" runat="server" Text="上架" /> <asp:CheckBox ID="ProIsRec_Input" runat="server" Text="推荐" /> <asp:CheckBox ID="ProIsNew_Input" runat="server" Text="新品" /></td></tr>
    <tr><td class="tableBody1">浏览次数</td><td><asp:TextBox ID="ProLookCount_Input" runat="server" CssClass="form" Width="80px" /></td></tr>
    <tr><td class="tableBody1">排序</td><td><asp:TextBox ID="ProSortOrder_Input" runat="server" CssClass="form" Width="80px" /></td></tr>
    <tr><td class="tableBody1">浏览权限</td><td><asp:Literal ID="LiProRole" runat="server" /></td></tr>
    <tr><td class="tableBody1">自定义属性</td><td>属性个数 <asp:TextBox ID="Num" runat="server" CssClass="form" Width="30px" /> <input type="button" class="button" value="添加属性" onclick="addAtt()" />
        <div id="proAtts"><asp:Literal ID="aspLit" runat="server" /></div></td></tr>
    <tr><td class="tableBody1">添加时间</td><td><asp:TextBox ID="ProAddDate_Input" runat="server" CssClass="form" onclick="setday(this)" /></td></tr>
    <tr><td class="tableBody1">产品简介</td><td><FCKeditorV2:FCKeditor ID="ProJianJie_Input" runat="server" Width="600px" Height="150px" /></td></tr>
    <tr><td class="tableBody1">详细内容</td><td><FCKeditorV2:FCKeditor ID="ProContent_Input" runat="server" Width="600px" Height="300px" /></td></tr>
</table>
</Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem6" runat="server" ContentName="Price" HeadText="价格">
<Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><td class="tableBody1" width="20%">市场价</td><td><asp:TextBox ID="ProPrice_Input" runat="server" CssClass="form" Width="100px" /></td></tr>
    <tr><td class="tableBody1">本站价</td><td><asp:TextBox ID="ProPPice_Input" runat="server" CssClass="form" Width="100px" /></td></tr>
    <tr><td class="tableBody1">会员价</td><td><asp:Literal ID="LiUR" runat="server" /></td></tr>
</table>
</Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem2" runat="server" ContentName="Pic" HeadText="图片">
<Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><td class="tableBody1" width="20%">产品图片</td><td><asp:TextBox ID="ProBigPic_Value" runat="server" CssClass="form" Width="400px" />
        <input type="button" id="Buttonb" runat="server" class="button" value="上传图片" onclick="upPic(proBoxes.big)" /></td></tr>
    <tr><td class="tableBody1">其它图片<br />(每行一个)</td><td><asp:TextBox ID="txtProAllOtherPhotoUrl" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="5" /></td></tr>
    <tr><td class="tableBody1">首页图片</td><td><asp:TextBox ID="ProIndexPic_Value" runat="server" CssClass="form" Width="400px" />
        <input type="button" id="Buttonbb" runat="server" class="button" value="上传图片" onclick="upPic(proBoxes.index)" /></td></tr>
</table>
</Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem5" runat="server" ContentName="Seo" HeadText="关键字">
<Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><td class="tableBody1" width="20%">关键字</td><td><asp:TextBox ID="ProKey_Input" runat="server" CssClass="form" Width="400px" /></td></tr>
    <tr><td class="tableBody1">描述</td><td><asp:TextBox ID="ProDescp_Input" runat="server" CssClass="form" Width="400px" TextMode="MultiLine" Rows="4" /></td></tr>
</table>
</Content>
</cc1:TabOptionItem>
<cc1:TabOptionItem ID="TabOptionItem3" runat="server" ContentName="Param" HeadText="特点与参数">
<Content>
<table width="98%" border="0" align="center" cellpadding="2" cellspacing="1" class="tableBorder">
    <tr><td class="tableBody1" width="20%">产品特点</td><td><FCKeditorV2:FCKeditor ID="ProFeatures_Input" runat="server" Width="600px" Height="200px" /></td></tr>
    <tr><td class="tableBody1">技术参数</td><td><FCKeditorV2:FCKeditor ID="ProTechnicalparameters_Input" runat="server" Width="600px" Height="200px" /></td></tr>
</table>
</Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
<table id="PostButton" runat="server" width="98%" border="0" align="center">
    <tr><td><asp:Button ID="Button1" runat="server" CssClass="button" Text="提交" OnClick="Button1_Click" /></td></tr>
</table>
</asp:Content>
