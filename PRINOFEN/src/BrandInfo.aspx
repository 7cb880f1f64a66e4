<%@ Page Language="C#" Inherits="BrandInfo" %>
