<%@ Page Language="C#" Inherits="FeedBack" %>
