<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup
="true" Inherits="Admin_zh_Jobs_InJobManger"
    ValidateRequest="false" debug="true" Title="无标题页" %>

<%@ Register Assembly="DataLayer" Namespace="DataLayer.WebControls" TagPrefix="cc1" %>



<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="Center" cellpadding="0" cellspacing="0" class="tableBorder">

<tr>
    <th class="tableHeaderText" width="20%"  height="26">
      应 聘 职 位
    </th>
            <td >
                &nbsp;<asp:Label ID="Post_Input" runat="server"  Width="80px" TabIndex="1" ></asp:Label>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%"  height="26">
      用 户 名
    </th>
            <td >
                &nbsp;<asp:Label ID="UserName_Input" runat="server"  Width="80px" TabIndex="2" ></asp:Label>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%"  height="26">
      性 　 别
    </th>
            <td >
                &nbsp;<asp:Label ID="Sex_Input" runat="server"  Width="80px" 
                     TabIndex="3" ></asp:Label>
    </td>
</tr>
 <tr>
                  <th width="20%" height="26" class="tableHeaderText">出生年月：</th>
                  <td >
                    &nbsp;<asp:Label ID="Birthday_Input" runat="server"  
                width="80px" TabIndex="4" ></asp:Label>
                    </td>
                </tr> 
<tr>
    <th class="tableHeaderText" width="20%" height="26">
  婚 　 否
    </th>
            <td >
                &nbsp;<asp:Label ID="Marry_Input" runat="server"  
                Width="80px" TabIndex="5" ></asp:Label>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%" height="26">
     毕 业 学 校 ：
    </th>
            <td >
                &nbsp;<asp:Label ID="School_Input" runat="server"  
                Width="80px" TabIndex="6" ></asp:Label>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%" height="26">
     学历：
    </th>
            <td >
                <asp:Label ID="Studydegree_Input" runat="server"  
                Width="80px" TabIndex="7" ></asp:Label>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%" height="26">
			专业 ：
    </th>
            <td >
                &nbsp;<asp:Label ID="Specialty_Input" runat="server"  
                Width="80px" TabIndex="8" ></asp:Label>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%" height="26">
    毕业年份：
    </th>
            <td >
                &nbsp;<asp:Label ID="Gradyear_Input" runat="server"  
                Width="80px" TabIndex="9" ></asp:Label>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%" height="26">
      联 系 电 话 ：
    </th>
            <td >
                &nbsp;<asp:Label ID="Telephone_Input" runat="server"  
                Width="80px" TabIndex="10" ></asp:Label>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%" height="26">
      邮 件 地 址 ：
    </th>
            <td >
                &nbsp;<asp:Label ID="Email_Input" runat="server"  
                Width="80px" TabIndex="11" ></asp:Label>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%" height="26">
    联 系 地 址 ：
    </th>
            <td >
                &nbsp;<asp:Label ID="Address_Input" runat="server"  
                Width="80px" TabIndex="12" ></asp:Label>
    </td>
</tr> 
<tr>
    <th class="tableHeaderText" width="20%" height="26">
    日 期 ：
    </th>
            <td >
                &nbsp;<asp:Label ID="Add_date_Input" runat="server"  
                Width="80px" TabIndex="13" ></asp:Label>
    </td>
</tr> 
<tr>
    <th class="tableHeaderText" width="20%" height="26">
    个 人 能 力 ：
    </th>
            <td >
                &nbsp;<asp:Label ID="Ability_Input" runat="server"  
                TabIndex="14" ></asp:Label>
    </td>
</tr> 
<tr>
    <th class="tableHeaderText" width="20%" height="26">
    个 人 简 历 ：
    </th>
            <td >
                &nbsp;<asp:Label ID="Resumes_Input" runat="server"  
                TabIndex="15" ></asp:Label>
    </td>
</tr> 
<tr>
    <th height="24" class="tableHeaderText" colspan="2">
        Admin 管理</th>
</tr>
<cc1:TabOptionWebControls ID="TabOptionWebControls1" runat="server">
<cc1:TabOptionItem ID="TabOptionItem1" runat="server" ContentName="Base" 
    HeadText="基本属性" Selected="True">
    <Content>
        &nbsp;
    </Content>
</cc1:TabOptionItem>
</cc1:TabOptionWebControls>
    <tr>
        <td colspan="2">
    <table id="PostButton" runat="server" width="100%" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td width="20%" height="10">
        </td>
        <td height="10">
        &nbsp;<asp:Button ID="Button1" runat="server"  CssClass="button" 
                onclick="Button1_Click" Text="提交" />
        </td>
    </tr>
    </table>
        </td>
    </tr>
</table>
<br>
</asp:Content>
