<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRINOFEN.Web.Admin_UploadPic" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>上传图片</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <asp:FileUpload ID="UpPic" runat="server" />
        <asp:Button ID="UpPicBt" runat="server" CssClass="button" OnClick="UpPicBt_Click" Text="上传" />
    </form>
</body>
</html>
