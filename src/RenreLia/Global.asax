<%@ Application Codebehind="Global.asax.cs" Inherits="RenreLia.WebApiApplication" Language="C#" %>
