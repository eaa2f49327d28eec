<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CuisinesPage.aspx.cs" Inherits="melvaTorManagementWeb.CuisinesPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜类</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>菜类</h3>
<asp:ImageButton ID="imgbtnReturn" runat="server" AlternateText="返回菜系" OnClick="imgbtnReturn_Click" />
<asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
<div id="SearchBarStatus" runat="server">
  菜谱 <asp:DropDownList ID="drMenuBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drMenuBook_SelectedIndexChanged" />
  菜系 <asp:DropDownList ID="drCookStyle" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drCookStyle_SelectedIndexChanged" />
  关键字 <asp:TextBox ID="txtKeywords" runat="server" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
  每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
  </asp:DropDownList>
</div>
<div id="ListPanel" runat="server">
  <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="CuisinesId" AllowSorting="true"
      OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnRowEditing="gvList_RowEditing" OnSorting="gvList_Sorting">
    <Columns>
      <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="Name" HeaderText="菜类名称" SortExpression="Name" />
      <asp:BoundField DataField="Code" HeaderText="编码" SortExpression="Code" />
      <asp:TemplateField HeaderText="类型"><ItemTemplate><%# DisplayType(Eval("Type").ToString()) %></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="OrderNo" HeaderText="排序" SortExpression="OrderNo" />
      <asp:TemplateField HeaderText="菜单图片"><ItemTemplate><img class="imgPreview" src="<%# GetImagePath(Eval("MenuImage") as string) %>" alt="" width="60" /></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="子菜类"><ItemTemplate><a href="CuisinesTwo.aspx?menuBookId=<%# Eval("MenuBookId") %>&amp;CookStyleId=<%# Eval("CookStyleId") %>&amp;CuisinesID=<%# Eval("CuisinesId") %>"><%# GetCuisinesTwoNum(Eval("CookStyleId").ToString(), Eval("CuisinesId").ToString()) %></a></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="商品"><ItemTemplate><a href="CuisinesProductPage.aspx?id=<%# Eval("CuisinesId") %>&amp;Type=<%# Eval("Type") %>"><%# GetProductTwoNum(Eval("CookStyleId").ToString(), Eval("CuisinesId").ToString()) %></a></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:Button ID="lbtnEdit" runat="server" CommandName="Edit" Visible='<%# IsCanEdit %>' Text="编辑" />
        <asp:Button ID="lbtnDelete" runat="server" CommandName="del" CommandArgument='<%# Eval("CuisinesId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除？');" Text="删除" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
</div>
<div id="EditPanel" runat="server">
  <p><asp:Label ID="lblOperateMode" runat="server" /> <asp:Label ID="lblMenuBook" runat="server" /></p>
  <p>菜谱 <asp:DropDownList ID="ddlMenuBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMenuBook_SelectedIndexChanged" /></p>
  <p>菜系 <asp:DropDownList ID="ddlCookStyleTwo" runat="server" /></p>
  <p>名称 <asp:TextBox ID="txtName" runat="server" /></p>
  <p>类型 <asp:RadioButtonList ID="rblCuisinesType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1" Selected="True">菜肴</asp:ListItem><asp:ListItem Value="2">时价菜</asp:ListItem><asp:ListItem Value="4">酒水</asp:ListItem>
    <asp:ListItem Value="8">香烟</asp:ListItem><asp:ListItem Value="16">饮料</asp:ListItem><asp:ListItem Value="32">套餐</asp:ListItem>
  </asp:RadioButtonList></p>
  <p>显示方式 <asp:RadioButtonList ID="rblCuisinesDisplayMode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="0" Selected="True">列表</asp:ListItem><asp:ListItem Value="1">大图</asp:ListItem>
  </asp:RadioButtonList></p>
  <p>编码 <asp:TextBox ID="txtCode" runat="server" /></p>
  <p>排序 <asp:DropDownList ID="ddlOrderNo" runat="server" /></p>
  <p>菜单图片 <cc1:UploadPersistedFile ID="xUploader" runat="server" OnUploadCompleted="xUploader_UploadCompleted" />
    <span id="MenuImagePreview" runat="server"><img id="MenuImage" runat="server" src="images/preview.gif" alt="" /></span> <asp:Label ID="lblMenuImage" runat="server" /></p>
  <p>选中图片 <cc1:UploadPersistedFile ID="xUploaderTwo" runat="server" OnUploadCompleted="xUploaderTwo_UploadCompleted" />
    <span id="MenuSelectedImagePreview" runat="server"><img id="MenuSelectedImage" runat="server" src="images/preview.gif" alt="" /></span> <asp:Label ID="lblMenuSelectedImage" runat="server" /></p>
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
