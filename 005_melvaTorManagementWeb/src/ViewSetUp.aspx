<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewSetUp.aspx.cs" Inherits="melvaTorManagementWeb.ViewSetUp" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>界面设置</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" OnClick="ibtnAdd_Click" />
    <div id="ListPanel" runat="server">
        <asp:GridView ID="gvViewSetUp" runat="server" AutoGenerateColumns="false" OnRowCommand="gvViewSetUp_RowCommand">
            <Columns>
                <asp:BoundField DataField="id" HeaderText="编号" />
                <asp:BoundField DataField="name" HeaderText="名称" />
                <asp:BoundField DataField="description" HeaderText="说明" />
                <asp:TemplateField HeaderText="模板">
                    <ItemTemplate><asp:HyperLink ID="lnkPrepicture" runat="server" Target="_blank" Text='<%# Eval("prepicture") %>' NavigateUrl='<%# GetPrePicturePath(Eval("prepicture").ToString()) %>' Visible='<%# HasPrePicturePath(Eval("prepicture").ToString()) %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="PSD">
                    <ItemTemplate><%# GetPsdPicturePath(Eval("psdPictrue").ToString()) %>
                        <asp:Button ID="btnDown" runat="server" Text="下载" CommandName="down" CommandArgument='<%# Eval("psdPictrue") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="按钮图片">
                    <ItemTemplate><asp:HyperLink ID="lnkSelfPicture" runat="server" Target="_blank" Text='<%# Eval("selfPicture") %>' NavigateUrl='<%# GetSelfPicturePath(Eval("selfPicture").ToString()) %>' Visible='<%# HasSelfPicturePath(Eval("selfPicture").ToString()) %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edi" CommandArgument='<%# Container.DataItemIndex %>' />
                        <asp:Button ID="btnDelete" runat="server" Text="删除图片" CommandName="del" CommandArgument='<%# Eval("selfPicture") %>' OnClientClick="return confirm('确定删除按钮图片吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </div>
    <div id="EditPanel" runat="server">
        <asp:Label ID="lblOperateMode" runat="server" />
        <p>名称 <asp:TextBox ID="txtname" runat="server" /></p>
        <p>模板图片名 <asp:TextBox ID="txtprepicture" runat="server" />
            <cc1:UploadPersistedFile ID="xPrepictureUpload" runat="server" OnUploadCompleted="xPrepictureUpload_UploadCompleted" />
            <asp:Label ID="lblPrepicture" runat="server" /></p>
        <p>说明 <asp:TextBox ID="txtdescription" runat="server" TextMode="MultiLine" /></p>
        <p>PSD文件名 <asp:TextBox ID="txtpsdPictrue" runat="server" />
            <cc1:UploadPersistedFile ID="xPsdPictureUpload" runat="server" OnUploadCompleted="xPsdPictureUpload_UploadCompleted" />
            <asp:Label ID="lblPsdPicture" runat="server" /></p>
        <p>按钮图片名 <asp:TextBox ID="txtselfPicture" runat="server" />
            <cc1:UploadPersistedFile ID="xselfPictureUpload" runat="server" OnUploadCompleted="xselfPictureUpload_UploadCompleted" />
            <asp:Label ID="lblselfPicture" runat="server" /></p>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
    <script type="text/javascript">
        // The uploaded picture in place of the preview placeholder that the page writes.
        var previews = document.querySelectorAll('img.imgPreview');
        for (var i = 0; i < previews.length; i++) { previews[i].src = previews[i].getAttribute('imageurl'); previews[i].style.maxWidth = '200px'; }
    </script>
</body>
</html>
