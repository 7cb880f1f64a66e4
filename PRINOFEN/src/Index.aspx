<%@ Page Language="C#" Inherits="Index" %>
