<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CurrentPriceDishPicture.aspx.cs" Inherits="melvaTorManagementWeb.CurrentPriceDishPicture" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>时价菜图片</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>时价菜图片: <asp:Label ID="lblProductName" runat="server" /></h3>
<div id="EditPanel" runat="server">
  <p>小图片 (png) <cc1:UploadPersistedFile ID="xDishPictureUpload" runat="server" OnUploadCompleted="xDishPictureUpload_UploadCompleted" />
    <asp:Label ID="lblDishPicture" runat="server" /></p>
  <p>大图片 (png) <cc1:UploadPersistedFile ID="xDishPictureDetailUpload" runat="server" OnUploadCompleted="xDishPictureDetailUpload_UploadCompleted" />
    <asp:Label ID="lblDishPictureDetail" runat="server" /></p>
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
