<%@ Page Language="C#" AutoEventWireup="true" Inherits="En_News" %>
