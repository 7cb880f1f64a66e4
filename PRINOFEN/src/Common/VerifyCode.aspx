<%@ Page Language="C#" Inherits="Common_VerifyCode" %>
