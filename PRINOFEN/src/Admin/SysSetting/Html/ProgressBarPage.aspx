<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRINOFEN.Web.Admin_SysSetting_Html_ProgressBarPage" %>
