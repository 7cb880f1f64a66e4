<%@ Application Inherits="ASP.global_asax" ClassName="PRINOFEN_Global" Language="C#" %>
