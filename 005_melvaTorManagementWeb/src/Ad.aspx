<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Ad.aspx.cs" Inherits="melvaTorManagementWeb.AdPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>广告</title>
</head>
<body>
    <form id="form1" runat="server">
    <div id="SearchBarStatus" runat="server">
        关键字 <asp:TextBox ID="txtKeywords" runat="server" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="查询" OnClick="ibtnSearch_Click" />
        每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>15</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
    </div>
    <asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
    <asp:ImageButton ID="ibtnDelete" runat="server" AlternateText="删除选中" Enabled="false" OnClick="ibtnDelete_Click" OnClientClick="return confirm('确定删除选中的广告吗？');" />
    <div id="ListPanel" runat="server">
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="AdId" AllowSorting="true"
            OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Name" HeaderText="名称" SortExpression="Name" />
                <asp:BoundField DataField="OrderNo" HeaderText="顺序" SortExpression="OrderNo" />
                <asp:TemplateField HeaderText="图片">
                    <ItemTemplate><a href='<%# GetImagePath(Eval("FileName").ToString()) %>' target="_blank"><%# Eval("FileName") %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edi" CommandArgument='<%# Eval("AdId") %>' Visible='<%# IsCanEdit %>' />
                        <asp:Button ID="btnDelete" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("AdId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="xPager" runat="server" PageSize="15" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server">
        <asp:Label ID="lblOperateMode" runat="server" />
        <p>名称 <asp:TextBox ID="txtName" runat="server" /></p>
        <p>语言 <asp:CheckBoxList ID="cblLanguage" runat="server" RepeatDirection="Horizontal" /></p>
        <p>图片(png) <cc1:UploadPersistedFile ID="xPictureUrlUpload" runat="server" OnUploadCompleted="xPictureUrlUpload_UploadCompleted" />
            <span id="PictureUrlPreview" runat="server"><asp:Label ID="lblPictureUrl" runat="server" /></span></p>
        <p>顺序 <asp:RadioButtonList ID="rblOrderNo" runat="server" RepeatDirection="Horizontal" /></p>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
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
