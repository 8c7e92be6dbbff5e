<%@ Application Inherits="Core.MvcApplication" Language="C#" %>
