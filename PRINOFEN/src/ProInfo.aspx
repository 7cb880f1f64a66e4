<%@ Page Language="C#" Inherits="ProInfo" %>
