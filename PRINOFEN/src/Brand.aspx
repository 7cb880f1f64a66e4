<%@ Page Language="C#" Inherits="Brand" %>
