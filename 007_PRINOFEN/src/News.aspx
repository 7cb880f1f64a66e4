<%@ Page Language="C#" AutoEventWireup="true" CodeFile="News.aspx.cs" Inherits="En_News" %>
