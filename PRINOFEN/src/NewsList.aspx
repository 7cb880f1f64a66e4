<%@ Page Language="C#" Inherits="NewsList" %>
