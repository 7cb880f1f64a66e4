<%@ Page Language="C#" Inherits="En_OtherInfo" %>
