<%@ Page Language="C#" Inherits="Common_FeedBackAdd" %>
