<%@ Page Language="C#" Inherits="DownInfo" %>
