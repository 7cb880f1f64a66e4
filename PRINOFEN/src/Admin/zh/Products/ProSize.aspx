<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_zh_Products_ProSize" %>
