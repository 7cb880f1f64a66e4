<%@ Page Language="C#" Inherits="VideoInfo" %>
