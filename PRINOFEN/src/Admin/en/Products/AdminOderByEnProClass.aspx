<%@ Page Language="C#" %><%-- The breadcrumb of EnAdminOderByProClass.aspx links here: the same page. --%><% Response.Redirect("EnAdminOderByProClass.aspx" + Request.Url.Query); %>
