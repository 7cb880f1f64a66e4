<%@ Page Language="C#" Inherits="PRINOFEN.Web.Admin_Msg" %>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <link rel="Stylesheet" type="text/css" href="/Admin/Style/Css.css" />
</head>
<body>
    <table class="tableBorder" style="width:420px;margin:60px auto" cellpadding="4" cellspacing="0">
        <tr><th class="tableHeaderText" height="26"><%= FlagStr %> <%= Header.Title %></th></tr>
        <tr><td class="table_none"><ul><asp:Label ID="lbMsg" runat="server"></asp:Label></ul></td></tr>
    </table>
</body>
</html>
