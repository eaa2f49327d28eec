<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CuisinesProductPage.aspx.cs" Inherits="melvaTorManagementWeb.CuisinesProductPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜类商品</title>
<script type="text/javascript">
// 勾选或取消: calls the page method UpdateCuisinesProduct(selected, cuisinesID, departmentID, productID)
function UpdateCuisinesProduct(selected, cuisinesID, departmentID, productID) {
  var xhr = new XMLHttpRequest();
  xhr.open("POST", "CuisinesProductPage.aspx/UpdateCuisinesProduct", true);
  xhr.setRequestHeader("Content-Type", "application/json; charset=utf-8");
  xhr.onload = function () { if (xhr.status != 200 || JSON.parse(xhr.responseText).d !== true) alert("保存失败！"); };
  xhr.send(JSON.stringify({ selected: selected, cuisinesID: cuisinesID, departmentID: departmentID, productID: productID }));
}
</script>
</head>
<body>
<form id="form1" runat="server">
<h3>菜类商品</h3>
<asp:ImageButton ID="imgbtnReturn" runat="server" AlternateText="返回菜类" OnClick="imgbtnReturn_Click" />
<div id="SearchBarStatus" runat="server">
  索引 <asp:DropDownList ID="drProductType" runat="server" />
  关键字 <asp:TextBox ID="txtKeywords" runat="server" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
  每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
  </asp:DropDownList>
</div>
<div id="ListPanel" runat="server">
  <asp:ListView ID="lvCuisinesProduct" runat="server" DataKeyNames="ProductId" OnItemDataBound="lvCuisinesProduct_ItemDataBound">
    <LayoutTemplate><table><tr><th>选择</th><th>名称</th><th>编号</th><th>价格</th><th>单位</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
    <ItemTemplate><tr>
      <td><asp:CheckBox ID="chkselect" runat="server" /></td>
      <td><%# Eval("Name") %></td><td><%# Eval("ProductNo") %></td><td><%# Eval("SalePrice") %></td><td><%# Eval("Unit") %></td>
    </tr></ItemTemplate>
    <EmptyDataTemplate>没有商品</EmptyDataTemplate>
  </asp:ListView>
  <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
</div>
</form>
</body>
</html>
