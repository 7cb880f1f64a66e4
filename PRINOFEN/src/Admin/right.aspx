<%@ Page Language="C#" Inherits="PRINOFEN.Web.Admin_right" %>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>系统信息</title>
    <link rel="Stylesheet" type="text/css" href="/Admin/Style/Css.css" />
</head>
<body>
    <div class="tableBorder"><asp:Literal ID="liInfo" runat="server"></asp:Literal></div>
</body>
</html>
