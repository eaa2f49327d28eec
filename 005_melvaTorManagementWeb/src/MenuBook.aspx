<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MenuBooks.aspx.cs" Inherits="melvaTorManagementWeb.MenuBooks" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜谱管理</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>菜谱管理</h3>
<asp:Button ID="rbChinese" runat="server" OnClick="rbChinese_CheckedChanged" Text="中文" />
<asp:Button ID="rbEnglish" runat="server" OnClick="rbEnglish_CheckedChanged" Text="English" />
<asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
<div id="SearchBarStatus" runat="server">
  关键字 <asp:TextBox ID="txtKeywords" runat="server" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
  每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
  </asp:DropDownList>
</div>
<div id="ListPanel" runat="server">
  <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="MenuBookId" AllowSorting="true"
      OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting">
    <Columns>
      <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="Name" HeaderText="菜谱名称" SortExpression="Name" />
      <asp:BoundField DataField="OrderNo" HeaderText="排序" SortExpression="orderno,menuid" />
      <asp:TemplateField HeaderText="封面"><ItemTemplate><img class="imgPreview" src="<%# GetImagePath(Eval("CoverPage") as string) %>" alt="" width="60" /></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="菜系"><ItemTemplate><a href="CookStyle.aspx?id=<%# Eval("MenuBookId") %>&amp;m=menu&amp;Type=1"><%# GetCookStyleNum(Eval("MenuBookId").ToString()) %></a></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="菜品"><ItemTemplate><%# GetProductNum(Eval("MenuBookId").ToString()) %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:Button ID="lbtnEdit" runat="server" CommandName="edi" CommandArgument='<%# Eval("MenuBookId") %>' Visible='<%# IsCanEdit %>' Text="编辑" />
        <asp:Button ID="lbtnDelete" runat="server" CommandName="del" CommandArgument='<%# Eval("MenuBookId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除？');" Text="删除" />
        <asp:Button ID="lbtnOrder" runat="server" CommandName="order" CommandArgument='<%# Eval("MenuBookId") %>' Text="推荐菜排序" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
</div>
<div id="EditPanel" runat="server">
  <p>名称 <asp:TextBox ID="txtName" runat="server" /></p>
  <p>排序 <asp:RadioButtonList ID="rblOrderNo" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></p>
  <p>封面 <cc1:UploadPersistedFile ID="xPictureUrlUpload" runat="server" OnUploadCompleted="xPictureUrlUpload_UploadCompleted" /> <asp:Label ID="lblPictureUrl" runat="server" /></p>
  <p>缩略图 <cc1:UploadPersistedFile ID="xPictureUrlUploadT" runat="server" OnUploadCompleted="xPictureUrlUploadT_UploadCompleted" /> <asp:Label ID="lblPictureUrlT" runat="server" /></p>
  <p>推荐页 <cc1:UploadPersistedFile ID="xPictureUrlUploadC" runat="server" OnUploadCompleted="xPictureUrlUploadC_UploadCompleted" /> <asp:Label ID="lblPictureUrlC" runat="server" /></p>
  <p>首页 <cc1:UploadPersistedFile ID="xPictureUrlUploadF" runat="server" OnUploadCompleted="xPictureUrlUploadF_UploadCompleted" /> <asp:Label ID="lblPictureUrlF" runat="server" /></p>
  <p>尾页 <cc1:UploadPersistedFile ID="xPictureUrlUploadL" runat="server" OnUploadCompleted="xPictureUrlUploadL_UploadCompleted" /> <asp:Label ID="lblPictureUrlL" runat="server" /></p>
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
