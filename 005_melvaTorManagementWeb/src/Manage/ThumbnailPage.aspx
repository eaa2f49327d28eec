<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ThumbnailPage.cs" Inherits="Manage.ThumbnailPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>缩略图</title>
    <link rel="stylesheet" href="css/jquery.Jcrop.min.css" />
    <script type="text/javascript" src="js/jquery.min.js"></script>
    <script type="text/javascript" src="js/jquery.Jcrop.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <div id="imageCrop"><img id="imgCropSource" alt="" style="width:600px" /></div>
    <asp:HiddenField ID="X" runat="server" />
    <asp:HiddenField ID="Y" runat="server" />
    <asp:HiddenField ID="W" runat="server" />
    <asp:HiddenField ID="H" runat="server" />
    <asp:HiddenField ID="ThumbnailWidth" runat="server" />
    <asp:HiddenField ID="ThumbnailHeight" runat="server" />
    <asp:HiddenField ID="PhotoID" runat="server" />
    <asp:Button ID="cmdCropIt" runat="server" Text="裁剪" OnClick="cmdCropIt_Click" />
    </form>
    <script type="text/javascript">
        // The selection on the picture (shown 600 px wide) fills X, Y, W and H, in the
        // proportions of the thumbnail.
        $(window).on('load', function () {
            var w = parseInt($('#ThumbnailWidth').val()), h = parseInt($('#ThumbnailHeight').val());
            $('#imageCrop #imgCropSource').Jcrop({
                aspectRatio: w && h ? w / h : 0,
                onSelect: function (c) { $('#X').val(c.x); $('#Y').val(c.y); $('#W').val(c.w); $('#H').val(c.h); }
            });
        });
    </script>
</body>
</html>
