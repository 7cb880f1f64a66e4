<%@ Page Language="C#" Inherits="En_NewsInfo" %>
