<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Logout.aspx.cs" Inherits="melvaTorManagementWeb.Logout" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>退出</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
