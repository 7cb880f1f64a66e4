<%@ Page Language="C#" Inherits="Pruduct" %>
