<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SeasonDish_Init.aspx.cs" Inherits="melvaTorManagementWeb.SeasonDishInit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>时价菜初始化</title></head>
<body>
<form id="form1" runat="server">
<h3>时价菜初始化</h3>
</form>
</body>
</html>
