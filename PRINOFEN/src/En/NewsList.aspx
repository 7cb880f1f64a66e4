<%@ Page Language="C#" Inherits="PRINOFEN.Web.En_NewsList" %>
