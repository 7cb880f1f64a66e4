<%@ Page Language="C#" Inherits="En_Pro" %>
