<%@ Page Language="C#" Inherits="Others" %>
