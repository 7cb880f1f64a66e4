<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_en_Video_EnVideoTree" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>视频分类</title>
    <link type="text/css" rel="Stylesheet" href="/Admin/Style/Css.css" />
    <script type="text/javascript" src="/Admin/js/checkform.js"></script>
</head>
<body>
    <asp:Literal ID="ShowScript" runat="server" />
</body>
</html>
