<%@ Page Language="C#" Inherits="ProductList" %>
