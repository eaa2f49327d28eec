<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CookStyle.aspx.cs" Inherits="melvaTorManagementWeb.CookStylePage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜系</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>菜系</h3>
<asp:ImageButton ID="imgbtnReturn" runat="server" AlternateText="返回菜谱" OnClick="imgbtnReturn_Click" />
<asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
<div id="SearchBarStatus" runat="server">
  关键字 <asp:TextBox ID="txtKeywords" runat="server" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
  每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
  </asp:DropDownList>
</div>
<div id="ListPanel" runat="server">
  <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="CookStyleId" AllowSorting="true"
      OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnRowEditing="gvList_RowEditing" OnSorting="gvList_Sorting">
    <Columns>
      <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="Name" HeaderText="菜系名称" SortExpression="Name" />
      <asp:BoundField DataField="Code" HeaderText="编码" SortExpression="Code" />
      <asp:BoundField DataField="OrderNo" HeaderText="排序" SortExpression="OrderNo" />
      <asp:TemplateField HeaderText="菜单图片"><ItemTemplate><img class="imgPreview" src="<%# GetImagePath(Eval("MenuImage") as string) %>" alt="" width="60" /></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="菜类"><ItemTemplate><a href="Cuisines.aspx?CookStyleId=<%# Eval("CookStyleId") %>&amp;MenuBookId=<%# Eval("MenuBookId") %>&amp;m=menu&amp;type=1"><%# GetCuisinesNum(Eval("CookStyleId").ToString(), Eval("MenuBookId").ToString()) %></a></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="菜品"><ItemTemplate><%# GetProductNum(Eval("CookStyleId").ToString(), Eval("MenuBookId").ToString()) %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:Button ID="lbtnEdit" runat="server" CommandName="edit" CommandArgument='<%# Eval("CookStyleId") %>' Visible='<%# IsCanEdit %>' Text="编辑" />
        <asp:Button ID="lbtnDelete" runat="server" CommandName="del" CommandArgument='<%# Eval("CookStyleId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除？');" Text="删除" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
</div>
<div id="EditPanel" runat="server">
  <p><asp:Label ID="lblOperateMode" runat="server" /></p>
  <p>菜谱 <asp:DropDownList ID="ddlMenuBook" runat="server" /></p>
  <p>名称 <asp:TextBox ID="txtName" runat="server" /></p>
  <p>排序 <asp:DropDownList ID="ddlOrderNo" runat="server" /></p>
  <p>编码 <asp:TextBox ID="txtCode" runat="server" /></p>
  <p>说明 <asp:TextBox ID="txtComment" runat="server" TextMode="MultiLine" /></p>
  <p>标题图片 <cc1:UploadPersistedFile ID="xTitleImageUpload" runat="server" OnUploadCompleted="xTitleImageUpload_UploadCompleted" />
    <span id="TitleImagePreview" runat="server"><img id="TitleImage" runat="server" src="images/preview.gif" alt="" /></span> <asp:Label ID="lblTitleImage" runat="server" /></p>
  <p>菜单图片 <cc1:UploadPersistedFile ID="xMenuImageUpload" runat="server" OnUploadCompleted="xMenuImageUpload_UploadCompleted" />
    <span id="MenuImagePreview" runat="server"><img id="MenuImage" runat="server" src="images/preview.gif" alt="" /></span> <asp:Label ID="lblMenuImage" runat="server" /></p>
  <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
  <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
</div>
</form>
<script type="text/javascript">
// 图片预览: the code writes uploaded pictures as <img class="imgPreview" imageurl="…">
var previews = document.querySelectorAll('img.imgPreview[imageurl]');
for (var i = 0; i < previews.length; i++) previews[i].src = previews[i].getAttribute('imageurl');
</script>
</body>
</html>
