<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InitData.aspx.cs" Inherits="melvaTorManagementWeb.InitData.InitData" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>数据初始化</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
