<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdateXML.aspx.cs" Inherits="melvaTorManagementWeb.InitData.UpdateXML" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>XML更新</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
