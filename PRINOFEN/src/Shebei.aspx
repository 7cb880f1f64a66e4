<%@ Page Language="C#" Inherits="Shebei" %>
