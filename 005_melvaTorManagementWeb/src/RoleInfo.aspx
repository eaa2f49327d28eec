<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoleInfo.aspx.cs" Inherits="melvaTorManagementWeb.RoleInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>角色权限</title>
    <script type="text/javascript">
        function SaveChange_CallBack(r) { if (r.error) alert(r.error); else if (!r.value) alert('保存失败！'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; <a href="Role.aspx">角色管理</a> &gt; 角色权限</p>
    <div>
        模块：<asp:DropDownList ID="ddlModel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlModel_SelectedIndexChanged" />
        每页：<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>100</asp:ListItem>
        </asp:DropDownList>
    </div>
    <asp:ListView ID="lvDataList" runat="server" OnItemDataBound="lvDataList_ItemDataBound">
        <LayoutTemplate>
            <table>
                <tr><th>页面</th><th>权限</th></tr>
                <tr id="itemPlaceholder" runat="server" />
            </table>
        </LayoutTemplate>
        <ItemTemplate>
            <tr>
                <td><asp:CheckBoxList ID="cblModuleItemRight" runat="server" RepeatLayout="Flow" /></td>
                <td><asp:CheckBoxList ID="cblPrivilegeRight" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td>
            </tr>
        </ItemTemplate>
    </asp:ListView>
    <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
    </form>
</body>
</html>
