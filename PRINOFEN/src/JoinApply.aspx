<%@ Page Language="C#" Inherits="JoinApply" %>
