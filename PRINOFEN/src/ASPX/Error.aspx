<%@ Page Language="C#" Inherits="ASPX_Error" %>
<html><head><meta charset="utf-8"><title>出错了</title></head><body>
<p>对不起，页面出错了，请稍后再试。 <a href="/">返回首页</a></p>
</body></html>
