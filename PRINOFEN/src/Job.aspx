<%@ Page Language="C#" Inherits="Job" %>
