<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_SysSetting_UploadPic_DeleteFile" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>删除文件</title>
    <link type="text/css" rel="Stylesheet" href="/Admin/Style/Css.css" />
</head>
<body>
    <form id="form1" runat="server">
        删除文件 <%= ImgPath %> ？
        <asp:Button ID="btdel" runat="server" CssClass="button" OnClick="btdel_Click" Text="删除" />
    </form>
</body>
</html>
