<%@ Page Language="C#" Inherits="OtherInfo" %>
