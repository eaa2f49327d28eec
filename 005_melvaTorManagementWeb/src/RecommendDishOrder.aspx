<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RecommendDishOrder.aspx.cs" Inherits="melvaTorManagementWeb.RecommendDishOrder" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>推荐菜排序</title></head>
<body>
<form id="form1" runat="server">
<h3>推荐菜排序: <asp:Literal ID="ltMenu" runat="server" /></h3>
<asp:ImageButton ID="imgbtnReturn" runat="server" AlternateText="返回" OnClick="imgbtnReturn_Click" />
<div id="ListPanel" runat="server">
  <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="ProductId" OnRowCommand="gvList_RowCommand">
    <Columns>
      <asp:BoundField DataField="Name" HeaderText="菜品" />
      <asp:BoundField DataField="SalePrice" HeaderText="价格" />
      <asp:TemplateField HeaderText="推荐序号"><ItemTemplate>
        <%# Eval("RecommandOrderNo") %>
        <asp:TextBox ID="txtOrderNo" runat="server" Text='<%# Eval("RecommandOrderNo") %>' Visible="false" Width="40" />
        <asp:Button ID="btnSubmit" runat="server" Text="确定" CommandName="sub" CommandArgument='<%# Eval("ProductId") %>' Visible="false" />
        <asp:Button ID="Button1" runat="server" Text="修改" CommandName="edt" CommandArgument='<%# Eval("ProductId") %>' />
      </ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:Button ID="btnUp" runat="server" Text="上移" CommandName="up" CommandArgument='<%# Eval("ProductId") %>' />
        <asp:Button ID="btnDown" runat="server" Text="下移" CommandName="down" CommandArgument='<%# Eval("ProductId") %>' />
        <asp:Button ID="btnCancel" runat="server" Text="取消推荐" CommandName="cancelRecomend" CommandArgument='<%# Eval("ProductId") %>' />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
</div>
</form>
</body>
</html>
