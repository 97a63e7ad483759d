<%@ Application Codebehind="Global.asax.cs" Inherits="RENRALIN.MvcApplication" Language="C#" %>
