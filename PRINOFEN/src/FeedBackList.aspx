<%@ Page Language="C#" Inherits="FeedBackList" %>
