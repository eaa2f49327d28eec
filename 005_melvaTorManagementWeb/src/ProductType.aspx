<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProductTypePage.aspx.cs" Inherits="melvaTorManagementWeb.ProductTypePage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>商品类别</title></head>
<body>
<form id="form1" runat="server">
<h3>商品类别</h3>
<asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
<div id="SearchBarStatus" runat="server">
  关键字 <asp:TextBox ID="txtKeywords" runat="server" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
  每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
  </asp:DropDownList>
</div>
<div id="ListPanel" runat="server">
  <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="ProductTypeId" AllowSorting="true"
      OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnRowEditing="gvList_RowEditing" OnSorting="gvList_Sorting">
    <Columns>
      <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="Name" HeaderText="类别名称" SortExpression="Name" />
      <asp:BoundField DataField="OrderNo" HeaderText="排序" SortExpression="OrderNo" />
      <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:Button ID="lbtnEdit" runat="server" CommandName="edit" CommandArgument='<%# Eval("ProductTypeId") %>' Visible='<%# IsCanEdit %>' Text="编辑" />
        <asp:Button ID="lbtnDelete" runat="server" CommandName="del" CommandArgument='<%# Eval("ProductTypeId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除？');" Text="删除" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
</div>
<div id="EditPanel" runat="server" visible="false">
  <p><asp:Label ID="lblOperateMode" runat="server" /></p>
  <p>名称 <asp:TextBox ID="txtName" runat="server" /></p>
  <p>排序 <asp:TextBox ID="txtOrderNo" runat="server" Text="1" /></p>
  <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
  <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
</div>
</form>
</body>
</html>
