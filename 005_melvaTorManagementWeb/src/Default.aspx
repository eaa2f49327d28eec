<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="melvaTorManagementWeb.DefaultPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>iMenu 云管理平台</title>
</head>
<body>
    <form id="form1" runat="server">
    <p><%= Server.HtmlEncode(UserState.AdminName) %> | <a href="Logout.aspx">退出</a></p>
    <% foreach (CmsManageFramework.Module m in Modules) { %>
    <h3><%= Server.HtmlEncode(m.Name) %></h3>
    <ul>
        <% foreach (CmsManageFramework.viewModuleItem i in ModuleItems.FindAll(x => x.ModuleID == m.ModuleID)) { %>
        <li><a href="<%= Server.HtmlEncode(i.PageUrl) %>"><%= Server.HtmlEncode(i.Name) %></a></li>
        <% } %>
    </ul>
    <% } %>
    </form>
</body>
</html>
