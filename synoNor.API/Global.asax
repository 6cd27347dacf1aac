<%@ Application Inherits="synoNor.API.WebApiApplication" Language="C#" %>
