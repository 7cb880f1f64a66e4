<%@ Page Language="C#" Inherits="PRINOFEN.Web.Admin_Default" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Frameset//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-frameset.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台管理</title>
    <script type="text/javascript">
        // Called by the menu: clears the server caches through the AjaxPro proxy of BasicPage.
        function ClearCache() {
            var r = PRINOFEN.Web.BasicPage.ClearCache();
            alert(r.error ? "清除缓存失败：" + r.error : "缓存已清除");
        }
    </script>
</head>
<frameset cols="190,*" frameborder="1">
    <frame name="menu" src="Menu.aspx" scrolling="auto" />
    <frame name="mainbody" src="right.aspx" scrolling="auto" />
</frameset>
</html>
