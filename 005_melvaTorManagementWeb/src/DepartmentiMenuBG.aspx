<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepartmentiMenuBG.aspx.cs" Inherits="melvaTorManagementWeb.DepartmentiMenuBG" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>门店背景</title></head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 门店背景</p>
    <p>iMenu 背景图片（png）：<cc1:UploadPersistedFile ID="xPictureUrlUpload" runat="server" OnUploadCompleted="xPictureUrlUpload_UploadCompleted" /></p>
    <p><asp:Literal ID="ltPictureUrl" runat="server" /></p>
    </form>
    <script type="text/javascript">
        var previews = document.querySelectorAll('img.imgPreview');
        for (var i = 0; i < previews.length; i++) previews[i].src = previews[i].getAttribute('imageurl');
    </script>
</body>
</html>
