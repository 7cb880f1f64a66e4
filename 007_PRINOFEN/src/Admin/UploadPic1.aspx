<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_UploadPic1" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>上传文件</title>
    <link type="text/css" rel="Stylesheet" href="/Admin/Style/Css.css" />
</head>
<body>
    <fu:FlashUpload ID="flashUpload" runat="server" />
    <iframe name="upresult" style="display:none" onload="upDone(this)"></iframe>
    <script type="text/javascript">
    // upfile.aspx answers "ok|path" or a message: the path goes back to the opener as window.returnVal.
    document.getElementById("flashUpload").target = "upresult";
    function upDone(f) {
        var t = f.contentWindow.document.body ? f.contentWindow.document.body.textContent : "";
        if (t.indexOf("ok|") == 0) {
            window.returnVal = t.substring(3);
            window.parent.hidePopWin(true);
        } else if (t) {
            alert(t);
        }
    }
    </script>
</body>
</html>
