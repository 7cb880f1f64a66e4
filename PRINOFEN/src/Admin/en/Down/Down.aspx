<%@ Page Language="C#" %><% Response.Redirect("EnDown.aspx"); %>
