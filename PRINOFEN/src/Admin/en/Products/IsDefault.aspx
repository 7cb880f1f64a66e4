<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRINOFEN.Web.Admin_en_Products_IsDefault" %>
