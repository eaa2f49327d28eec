<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DrinkInit.aspx.cs" Inherits="melvaTorManagementWeb.DrinkInit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>酒水初始化</title></head>
<body>
<form id="form1" runat="server">
<h3>酒水初始化</h3>
</form>
</body>
</html>
