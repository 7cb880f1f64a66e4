<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_SysSetting_Comm_State" %>
