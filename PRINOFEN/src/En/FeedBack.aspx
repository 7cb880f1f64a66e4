<%@ Page Language="C#" Inherits="PRINOFEN.Web.En_FeedBack" %>
