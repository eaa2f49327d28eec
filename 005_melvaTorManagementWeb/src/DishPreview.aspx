<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DishPreview.aspx.cs" Inherits="melvaTorManagementWeb.DishPreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜品预览</title></head>
<body>
<form id="form1" runat="server">
<div id="divDishShow" runat="server" style="position:relative;width:1024px;height:768px;background-repeat:no-repeat;background-size:contain;">
  <div id="divDishName1" runat="server" visible="false" style="position:absolute;top:0;left:0"><asp:Image ID="imgDishName1" runat="server" /></div>
  <div id="divDishName2" runat="server" visible="false" style="position:absolute;bottom:0;left:0"><asp:Image ID="imgDishName2" runat="server" /></div>
</div>
</form>
</body>
</html>
