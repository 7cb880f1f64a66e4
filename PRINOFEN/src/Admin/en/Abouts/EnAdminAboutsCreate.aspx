<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_en_Abouts_EnAdminAboutsCreate" %>
