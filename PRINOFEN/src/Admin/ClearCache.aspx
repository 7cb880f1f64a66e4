<%@ Page Language="C#" Inherits="Admin_ClearCache" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>清除缓存</title></head>
<body>缓存已清除。</body>
</html>
