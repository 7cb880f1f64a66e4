<%@ Page Language="C#" Inherits="Common_EnJobApply" %>
