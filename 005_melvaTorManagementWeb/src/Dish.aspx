<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DishPage.aspx.cs" Inherits="melvaTorManagementWeb.DishPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜品</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h3>菜品</h3>
<asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
<asp:ImageButton ID="ibtnDelete" runat="server" AlternateText="批量删除" OnClick="ibtnDelete_Click" OnClientClick="return confirm('确定删除选中的记录？');" />
<div id="SearchBarStatus" runat="server">
  <asp:Button ID="btnExport" runat="server" Text="导出" OnClick="btnExport_Click" />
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
      <asp:BoundField DataField="DepartmentPrice" HeaderText="门店价" SortExpression="DepartmentPrice" />
      <asp:BoundField DataField="Unit" HeaderText="单位" />
      <asp:TemplateField HeaderText="推荐"><ItemTemplate><%# (bool)Eval("DepartmentRecommend") ? "是" : "否" %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetUpDepartmentSaleStatus(Eval("ProductId").ToString()) %>/<%# Eval("SaleStatus") %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="已上菜谱"><ItemTemplate><%# CheckRight((Guid)Eval("ProductId")) %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="图片"><ItemTemplate>
        <a href="DishPicture.aspx?id=<%# Eval("ProductId") %>">图片</a>
        <a href="Dish_ProductPicture.aspx?id=<%# Eval("ProductId") %>&amp;Type=1&amp;PictureType=1">说明图片</a>
        <a href="DishPreview.aspx?id=<%# Eval("ProductId") %>" target="_blank">预览</a>
      </ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:Button ID="lbtnEdit" runat="server" CommandName="edi" CommandArgument='<%# Eval("ProductId") %>' Visible='<%# IsCanEdit %>' Text="编辑" />
        <asp:Button ID="lbtnDelete" runat="server" CommandName="del" CommandArgument='<%# Eval("ProductId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除？');" Text="删除" />
        <asp:Button ID="lbtnRec" runat="server" CommandName="rec" CommandArgument='<%# Eval("ProductId") %>' Text="推荐" />
        <asp:Button ID="lbtnLock" runat="server" CommandName="lock" CommandArgument='<%# Eval("ProductId") %>' Text="锁定" />
        <asp:Button ID="lbtnSoldout" runat="server" CommandName="soldout" CommandArgument='<%# Eval("ProductId") %>' Text="沽清" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
</div>
<div id="EditPanel" runat="server" visible="false">
  <p><asp:Label ID="lblOperateMode" runat="server" /></p>
  <p>名称 <asp:TextBox ID="txtName" runat="server" /></p>
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
  <p>售价 <asp:TextBox ID="txtSalePrice" runat="server" AutoPostBack="true" OnTextChanged="txtSalePrice_TextChanged" />
     门店价 <asp:TextBox ID="txtDepartmentPrice1" runat="server" /></p>
  </ContentTemplate></asp:UpdatePanel>
  <p>单位 <asp:TextBox ID="txtUnit" runat="server" /> 卡路里 <asp:TextBox ID="txtCalorie" runat="server" Text="0" /></p>
  <p>编号 <asp:TextBox ID="txtProductNo" runat="server" /></p>
  <p>索引 <asp:DropDownList ID="ddlProductType" runat="server" /> 排序 <asp:DropDownList ID="ddlOrderNo" runat="server" /></p>
  <p>价格位置 <asp:RadioButtonList ID="rblPriceDisplayPosition" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1" Selected="True">上</asp:ListItem><asp:ListItem Value="2">下</asp:ListItem></asp:RadioButtonList>
    价格颜色 <cp:ColorPicker ID="cpPriceDisplayColor" runat="server" /></p>
  <p>称重 <asp:RadioButtonList ID="rbtWeight" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></p>
  <p>推荐 <asp:RadioButtonList ID="rbtIsReCommond" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList>
    门店推荐 <asp:RadioButtonList ID="rbtDepartmentRecommend1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></p>
  <p>销售状态 <asp:RadioButtonList ID="rbtSaleStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1" Selected="True">正常</asp:ListItem><asp:ListItem Value="0">锁定</asp:ListItem></asp:RadioButtonList></p>
  <p>简介 <asp:TextBox ID="txtBrief" runat="server" TextMode="MultiLine" /></p>
  <p>原料 <asp:TextBox ID="txtMaterial" runat="server" TextMode="MultiLine" /></p>
  <p>做法 <asp:TextBox ID="txtRecipes" runat="server" TextMode="MultiLine" /></p>
  <p>备注 <asp:TextBox ID="txtComment" runat="server" TextMode="MultiLine" /></p>
  <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
  <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
</div>
<div id="EditPanel2" runat="server" visible="false">
  <p><asp:Label ID="Label1" runat="server" Text="门店设置 (公共商品)" /></p>
  <p>门店价 <asp:TextBox ID="txtDepartmentPrice" runat="server" /></p>
  <p>门店推荐 <asp:RadioButtonList ID="rbtDepartmentRecommend" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></p>
  <p>销售状态 <asp:RadioButtonList ID="rblSaleStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1" Selected="True">正常</asp:ListItem><asp:ListItem Value="0">锁定</asp:ListItem></asp:RadioButtonList></p>
  <p>排序 <asp:DropDownList ID="ddlOrderNos" runat="server" /></p>
  <asp:Button ID="Button1" runat="server" Text="保存" OnClick="lbtnSave_Click" />
  <asp:Button ID="Button2" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
</div>
</form>
</body>
</html>
