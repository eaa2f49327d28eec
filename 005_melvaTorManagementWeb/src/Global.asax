<%@ Application Codebehind="Global.asax.cs" Inherits="melvaTorManagementWeb.Global" Language="C#" %>
