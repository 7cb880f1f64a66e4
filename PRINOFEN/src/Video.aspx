<%@ Page Language="C#" Inherits="Video" %>
