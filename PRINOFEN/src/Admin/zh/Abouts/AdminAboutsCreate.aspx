<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_zh_Abouts_AdminAboutsCreate" %>
