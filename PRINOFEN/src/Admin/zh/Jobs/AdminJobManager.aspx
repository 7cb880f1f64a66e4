<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup
="true" Inherits="Admin_zh_Jobs_AdminJobManager"
    ValidateRequest="false" debug="true" Title="无标题页" %>

<%@ Register Assembly="DataLayer" Namespace="DataLayer.WebControls" TagPrefix="cc1" %>



<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="ContentPlaceHolder1">
<cc1:HeadMenuWebControls ID="HeadMenuWebControls1" runat="server">
</cc1:HeadMenuWebControls>
<table width="98%" border="0" align="Center" cellpadding="0" cellspacing="0" class="tableBorder">

<tr>
    <th class="tableHeaderText" width="20%"  height="26">
    标 　　 题
    </th>
            <td >
                &nbsp;<asp:TextBox ID="JobPosition_Input" runat="server"  CssClass="form" Text="" MaxLength="50"
                Width="565px" TabIndex="1" ></asp:TextBox>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%"  height="26">
    职位人数
    </th>
            <td >
                &nbsp;<asp:TextBox ID="JobNumber_Input" runat="server"  CssClass="form" Text="" MaxLength="50"
                Width="565px" TabIndex="2" ></asp:TextBox>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%"  height="26">
    发布时间
    </th>
            <td >
                &nbsp;<asp:TextBox ID="AddDate_Input" runat="server"  CssClass="form" Text="" MaxLength="50"
                Width="565px" TabIndex="3" ></asp:TextBox>
    </td>
</tr>
   <tr>
                  <td width="20%" height="40" class="tableBody1"><div align="center"><strong>相应内容</strong></div></td>
                  <td height="90" colSpan="3">
                    &nbsp;<FCKeditorV2:FCKeditor ID="JobContent_Input" Value='欢迎发布职位信息...' TabIndex='4' runat="server" Width="520px" Height="350px" />
                  </td>
                </tr> 
<tr>
    <th class="tableHeaderText" width="20%" height="26">
   薪水
    </th>
            <td >
                &nbsp;<asp:TextBox ID="JobSalary_Input" runat="server"  CssClass="form" Text=""
                Width="565px" TabIndex="5" ></asp:TextBox>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%" height="26">
    地址
    </th>
            <td >
                &nbsp;<asp:TextBox ID="JobAddress_Input" runat="server"  CssClass="form" Text=""
                Width="565px" TabIndex="6" ></asp:TextBox>
    </td>
</tr>
<tr>
    <th class="tableHeaderText" width="20%" height="26">
    有效日期(天)
    </th>
            <td >
                &nbsp;<asp:TextBox ID="JobExpirationDate_Input" runat="server"  CssClass="form" Text=""
                Width="565px" TabIndex="7" ></asp:TextBox>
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
