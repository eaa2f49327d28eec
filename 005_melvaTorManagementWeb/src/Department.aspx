<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepartmentPage.aspx.cs" Inherits="melvaTorManagementWeb.DepartmentPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>门店管理</title></head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 门店管理</p>
    <table>
        <tr>
            <td style="vertical-align: top">
                <telerik:RadTreeView ID="rtvProductCatalog" runat="server" OnNodeClick="rtvProductCatalog_NodeClick" />
            </td>
            <td style="vertical-align: top">
                <div id="InfoPanel" runat="server" visible="false">
                    <table>
                        <tr><td>名称：</td><td><asp:Literal ID="ltName" runat="server" /></td></tr>
                        <tr><td>电话：</td><td><asp:Literal ID="ltPhone" runat="server" /></td></tr>
                        <tr><td>简介：</td><td><asp:Literal ID="ltRemark" runat="server" /></td></tr>
                        <tr><td>排序：</td><td><asp:Literal ID="ltOrderFlag" runat="server" /></td></tr>
                        <tr><td>背景图片：</td><td><asp:Literal ID="ltPictureUrl" runat="server" /></td></tr>
                    </table>
                    <asp:Button ID="btnEdit" runat="server" Text="修改" Enabled="false" OnClick="btnEdit_Click" />
                    <asp:Button ID="btnDelete" runat="server" Text="删除" Enabled="false" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除吗？');" />
                    <asp:Button ID="btnAddChildren" runat="server" Text="添加下级门店" Enabled="false" OnClick="btnAddChildren_Click" />
                </div>
                <div id="EditForm" runat="server" visible="false">
                    <table>
                        <tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
                        <tr><td>电话：</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
                        <tr><td>编号：</td><td><asp:TextBox ID="txtCode" runat="server" /></td></tr>
                        <tr><td>简介：</td><td><asp:TextBox ID="txtComment" runat="server" TextMode="MultiLine" /></td></tr>
                        <tr><td>背景图片（png）：</td><td><cc1:UploadPersistedFile ID="xPictureUrlUpload" runat="server" OnUploadCompleted="xPictureUrlUpload_UploadCompleted" /> <asp:Label ID="lblPictureUrl" runat="server" /></td></tr>
                        <tr><td>排序：</td><td><asp:RadioButtonList ID="rdbtOrder" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Selected="True">0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem>
                            <asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem>
                        </asp:RadioButtonList></td></tr>
                    </table>
                    <asp:Button ID="btnUpdate" runat="server" Text="保存" Enabled="false" OnClick="btnUpdate_Click" />
                    <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                </div>
                <div id="ChildForm" runat="server" visible="false">
                    <table>
                        <tr><td>名称：</td><td><asp:TextBox ID="txtSubName" runat="server" /></td></tr>
                        <tr><td>电话：</td><td><asp:TextBox ID="txtSubTel" runat="server" /></td></tr>
                        <tr><td>简介：</td><td><asp:TextBox ID="txtSubCommont" runat="server" TextMode="MultiLine" /></td></tr>
                        <tr><td>排序：</td><td><asp:RadioButtonList ID="rdbtSubOrder" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Selected="True">0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem>
                            <asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem>
                        </asp:RadioButtonList></td></tr>
                    </table>
                    <asp:Button ID="btnAddChild" runat="server" Text="保存" Enabled="false" OnClick="btnAddChild_Click" />
                    <asp:Button ID="btnChildCancel" runat="server" Text="取消" OnClick="btnChildCancel_Click" />
                </div>
            </td>
        </tr>
    </table>
    </form>
    <script type="text/javascript">
        var previews = document.querySelectorAll('img.imgPreview');
        for (var i = 0; i < previews.length; i++) previews[i].src = previews[i].getAttribute('imageurl');
    </script>
</body>
</html>
