<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Dish_ProductPicture.aspx.cs" Inherits="melvaTorManagementWeb.ProductPicturePage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>商品图片</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>商品图片</h3>
<asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" OnClick="ibtnAdd_Click" />
<asp:ImageButton ID="ibtnDelete" runat="server" AlternateText="批量删除" OnClick="ibtnDelete_Click" OnClientClick="return confirm('确定删除选中的记录？');" />
<div id="SearchBarStatus" runat="server">
  关键字 <asp:TextBox ID="txtKeywords" runat="server" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
  每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
  </asp:DropDownList>
</div>
<div id="ListPanel" runat="server">
  <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="ProductPictureId" AllowSorting="true"
      OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting">
    <Columns>
      <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="图片"><ItemTemplate><img class="imgPreview" src="<%# GetImagePath(Eval("PhotoUrl") as string, Eval("PictureSpecificationId").ToString()) %>" alt="" width="60" /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="FileName" HeaderText="文件名" SortExpression="FileName" />
      <asp:BoundField DataField="FileSize" HeaderText="大小(KB)" />
      <asp:BoundField DataField="OrderNo" HeaderText="排序" SortExpression="OrderNo" />
      <asp:BoundField DataField="LanguageFlag" HeaderText="语言" />
      <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:Button ID="lbtnEdit" runat="server" CommandName="edi" CommandArgument='<%# Eval("ProductPictureId") %>' Text="编辑" />
        <asp:Button ID="lbtnDelete" runat="server" CommandName="del" CommandArgument='<%# Eval("ProductPictureId") %>' OnClientClick="return confirm('确定删除？');" Text="删除" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
</div>
<div id="EditPanel" runat="server" visible="false">
  <p><asp:Label ID="lblOperateMode" runat="server" /></p>
  <p>规格 <asp:DropDownList ID="dllPictureSpecification" runat="server" /></p>
  <p>语言 <asp:CheckBoxList ID="cblLanguage" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></p>
  <p>排序 <asp:RadioButtonList ID="rblOrderNo" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></p>
  <p>图片 (png) <cc1:UploadPersistedFile ID="xPictureUrlUpload" runat="server" OnUploadCompleted="xPictureUrlUpload_UploadCompleted" />
    <span id="PictureUrlPreview" runat="server"></span> <asp:Label ID="lblPictureUrl" runat="server" /></p>
  <asp:HiddenField ID="txtFileSize" runat="server" /><asp:HiddenField ID="txtFileFirstName" runat="server" />
  <asp:Button ID="lbtnSave" runat="server" Text="保存" OnClick="lbtnSave_Click" />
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
