<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DishPicture.aspx.cs" Inherits="melvaTorManagementWeb.DishPicture" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜品图片</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>菜品图片: <asp:Label ID="lblProductName" runat="server" /></h3>
<div id="EditPanel" runat="server">
  <p>价格位置 <asp:RadioButtonList ID="rblPriceDisplayPosition" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rblPriceDisplayPosition_SelectedIndexChanged">
    <asp:ListItem Value="1" Selected="True">上</asp:ListItem><asp:ListItem Value="2">下</asp:ListItem></asp:RadioButtonList>
    价格颜色 <cp:ColorPicker ID="cpPriceDisplayColor" runat="server" /></p>
  <div id="divPreviewDish" runat="server" style="position:relative;width:425px">
    <div id="divDishTop" runat="server" style="position:absolute;top:0"><asp:Image ID="ImgDishTop" runat="server" /></div>
    <asp:Image ID="ImgDish" runat="server" Width="425" />
    <div id="divDishBottom" runat="server" style="position:absolute;bottom:0"><asp:Image ID="ImgDishBottom" runat="server" /></div>
  </div>
  <p>菜图片 (png) <cc1:UploadPersistedFile ID="xDishPictureUpload" runat="server" OnUploadCompleted="xDishPictureUpload_UploadCompleted" />
    <asp:Label ID="lblDishPicture" runat="server" />
    <asp:ImageButton ID="ibtnDeleteDishPicture" runat="server" AlternateText="删除菜图片" OnClick="ibtnDeleteDishPicture_Click" /></p>
  <div id="detailPanel" runat="server">
    <p>详细图片 (png) <cc1:UploadPersistedFile ID="xDishPictureDetailUpload" runat="server" OnUploadCompleted="xDishPictureDetailUpload_UploadCompleted" />
      <asp:Label ID="lblDishPictureDetail" runat="server" /></p>
  </div>
  <p>中文说明图片 (png) <cc1:UploadPersistedFile ID="xDishPictureNameCnUpload" runat="server" OnUploadCompleted="xDishPictureNameCnUpload_UploadCompleted" />
    <asp:Label ID="lblDishPictureNameCn" runat="server" /></p>
  <p>英文说明图片 (png) <cc1:UploadPersistedFile ID="xDishPictureNameEnUpload" runat="server" OnUploadCompleted="xDishPictureNameEnUpload_UploadCompleted" />
    <asp:Label ID="lblDishPictureNameEn" runat="server" /></p>
  <p>音频 (mp3) <cc1:UploadPersistedFile ID="xProductAudioUpload" runat="server" OnUploadCompleted="xProductAudioUpload_UploadCompleted" />
    <asp:Button ID="btnDeleteAudio" runat="server" Text="删除音频" Visible="false" OnClick="btnDeleteAudio_Click" /></p>
  <p>视频 (mp4) <cc1:UploadPersistedFile ID="xProductVideoUpload" runat="server" OnUploadCompleted="xProductVideoUpload_UploadCompleted" />
    <asp:Button ID="btnDeleteVideo" runat="server" Text="删除视频" Visible="false" OnClick="btnDeleteVideo_Click" /></p>
  <asp:Button ID="lbtnSave" runat="server" Text="保存" OnClick="lbtnSave_Click" />
  <asp:Button ID="lbtnCancel" runat="server" Text="返回" OnClick="lbtnCancel_Click" />
</div>
</form>
<script type="text/javascript">
// 图片预览: the code writes uploaded pictures as <img class="imgPreview" imageurl="…">
var previews = document.querySelectorAll('img.imgPreview[imageurl]');
for (var i = 0; i < previews.length; i++) previews[i].src = previews[i].getAttribute('imageurl');
</script>
</body>
</html>
