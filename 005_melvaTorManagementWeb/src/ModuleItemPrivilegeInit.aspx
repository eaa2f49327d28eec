<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModuleItemPrivilegeInit.aspx.cs" Inherits="melvaTorManagementWeb.ModuleItemPrivilegeInit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>模块项权限初始化</title></head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 模块项权限初始化</p>
    <p>每个模块项都已配上全部权限（删除、添加、编辑）。请在<a href="ModuleItemPage.aspx">模块项管理</a>里调整。</p>
    </form>
</body>
</html>
