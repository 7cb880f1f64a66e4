<%@ Page Language="C#" Inherits="En_News" %>
