<%@ Page Language="C#" Inherits="Common_Hits" %>
