<%@ Page Language="C#" Inherits="Common_Cart" %>
