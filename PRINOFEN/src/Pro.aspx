<%@ Page Language="C#" Inherits="Pro" %>
