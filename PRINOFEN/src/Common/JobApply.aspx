<%@ Page Language="C#" Inherits="Common_JobApply" %>
