<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdateViewSetUp.aspx.cs" Inherits="melvaTorManagementWeb.UpdateViewSetUp" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>界面设置修改</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
