<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Role.aspx.cs" Inherits="melvaTorManagementWeb.RolePage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>角色管理</title>
    <script type="text/javascript">
        function SaveChange_CallBack(r) { if (r.error) alert(r.error); else if (!r.value) alert('保存失败！'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 角色管理</p>
    <div id="SearchBarStatus" runat="server">
        关键字：<asp:TextBox ID="txtKeywords" runat="server" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
        每页：<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
        <asp:ImageButton ID="imgBtnNew" runat="server" AlternateText="添加" OnClick="imgBtnNew_Click" />
    </div>
    <div id="ListPanel" runat="server">
        <asp:ListView ID="lvDataList" runat="server" OnItemCommand="lvDataList_ItemCommand" OnItemDataBound="lvDataList_ItemDataBound">
            <LayoutTemplate>
                <table>
                    <tr><th>角色</th><th>说明</th><th>人数</th><th>可见模块</th><th>操作</th></tr>
                    <tr id="itemPlaceholder" runat="server" />
                </table>
            </LayoutTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("Name") %></td>
                    <td><%# Eval("Comment") %></td>
                    <td><%# AdminNum(Eval("RoleID").ToString()) %></td>
                    <td><asp:CheckBoxList ID="cblRightsItem" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td>
                    <td>
                        <a href='RoleInfo.aspx?id=<%# Eval("RoleID") %>'>页面权限</a>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edt" CommandArgument='<%# Eval("RoleID") %>' />
                        <asp:Button ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("RoleID") %>' OnClientClick="return confirm('确定删除吗？');" />
                    </td>
                </tr>
            </ItemTemplate>
        </asp:ListView>
        <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server" visible="false">
        <asp:Label ID="lblOperateMode" runat="server" />
        <table>
            <tr><td>角色名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>说明：</td><td><asp:TextBox ID="txtComment" runat="server" /></td></tr>
        </table>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
</body>
</html>
