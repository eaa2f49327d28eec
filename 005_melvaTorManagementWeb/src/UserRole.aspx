<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserRole.aspx.cs" Inherits="melvaTorManagementWeb.UserRole" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>角色模块</title>
    <script type="text/javascript">
        function SaveChange_CallBack(r) { if (r.error) alert(r.error); else if (!r.value) alert('保存失败！'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 角色模块</p>
    <div id="SearchBarStatus" runat="server">
        每页：<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div id="ListPanel" runat="server">
        <asp:ListView ID="lvDataList" runat="server" OnItemDataBound="lvDataList_ItemDataBound">
            <LayoutTemplate>
                <table>
                    <tr><th>角色</th><th>可见模块</th></tr>
                    <tr id="itemPlaceholder" runat="server" />
                </table>
            </LayoutTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("Name") %></td>
                    <td><asp:CheckBoxList ID="cblRightsItem" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td>
                </tr>
            </ItemTemplate>
        </asp:ListView>
        <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
    </div>
    </form>
</body>
</html>
