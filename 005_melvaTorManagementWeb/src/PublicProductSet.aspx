<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PublicProductSet.aspx.cs" Inherits="melvaTorManagementWeb.PublicProductSet" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>公共套餐</title></head>
<body>
<form id="form1" runat="server">
<h3>公共套餐</h3>
<asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="批量添加到本店" Enabled="false" OnClick="ibtnAdd_Click" />
<asp:ImageButton ID="ibtnDelete" runat="server" AlternateText="批量从本店移除" Enabled="false" OnClick="ibtnDelete_Click" />
<div id="SearchBarStatus" runat="server">
  索引 <asp:DropDownList ID="drProductType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drProductType_SelectedIndexChanged" />
  关键字 <asp:TextBox ID="txtKeywords" runat="server" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
  每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
  </asp:DropDownList>
</div>
<div id="ListPanel" runat="server">
  <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="ProductId" AllowSorting="true"
      OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting">
    <Columns>
      <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="Name" HeaderText="名称" SortExpression="Name" />
      <asp:BoundField DataField="ProductNo" HeaderText="编号" SortExpression="ProductNo" />
      <asp:BoundField DataField="SalePrice" HeaderText="售价" SortExpression="SalePrice" />
      <asp:TemplateField HeaderText="本店"><ItemTemplate><%# CheckStatus(Eval("ProductId").ToString()) %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetUpDepartmentSaleStatus(Eval("ProductId").ToString()) %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:Button ID="lbtnCopy" runat="server" CommandName="del" CommandArgument='<%# Eval("ProductId") %>' Text="添加/移除" />
        <asp:Button ID="lbtnEdit" runat="server" CommandName="edi" CommandArgument='<%# Eval("ProductId") %>' Visible='<%# IsCanEdit %>' Text="本店设置" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
</div>
<div id="EditPanel" runat="server" visible="false">
  <p><asp:Label ID="lblOperateMode" runat="server" /></p>
  <p>门店价 <asp:TextBox ID="txtDepartmentPrice" runat="server" /></p>
  <p>门店推荐 <asp:RadioButtonList ID="rbtDepartmentRecommend" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></p>
  <p>销售状态 <asp:RadioButtonList ID="rbtSaleStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1" Selected="True">正常</asp:ListItem><asp:ListItem Value="0">锁定</asp:ListItem></asp:RadioButtonList></p>
  <p>排序 <asp:DropDownList ID="ddlOrderNo" runat="server" /></p>
  <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
  <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
</div>
</form>
</body>
</html>
