<%@ Page Language="C#" Inherits="Login_checkout" %>
