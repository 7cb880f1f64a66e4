<%@ Page Language="C#" Inherits="NewsInfo" %>
