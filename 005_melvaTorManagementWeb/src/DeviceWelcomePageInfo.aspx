<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeviceWelcomePageInfo.aspx.cs" Inherits="melvaTorManagementWeb.DeviceWelcomePageInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>设备欢迎页</title>
    <script type="text/javascript">
        // Calls the page method UpdateDeviceWelcomePage: a checked device shows the welcome page.
        function UpdateDeviceWelcomePage(selected, deviceId, welcomePageId) {
            var x = new XMLHttpRequest();
            x.open('POST', 'DeviceWelcomePageInfo.aspx/UpdateDeviceWelcomePage', true);
            x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
            x.onload = function () { if (x.status != 200 || !JSON.parse(x.responseText).d) alert('保存失败！'); };
            x.send(JSON.stringify({ selected: selected, deviceId: deviceId, welcomePageId: welcomePageId }));
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        关键字 <asp:TextBox ID="txtKeyword" runat="server" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="查询" OnClick="ibtnSearch_Click" />
    </div>
    <div id="ListPanel" runat="server">
        <asp:ListView ID="lvDevice" runat="server" OnItemDataBound="lvDevice_ItemDataBound">
            <LayoutTemplate><table><tr><th></th><th>名称</th><th>编号</th><th>类型</th></tr><tr id="itemPlaceholder" runat="server" /></table></LayoutTemplate>
            <ItemTemplate>
                <tr>
                    <td><asp:CheckBoxList ID="chkselect" runat="server" RepeatLayout="Flow" /></td>
                    <td><%# Eval("Name") %></td>
                    <td><%# Eval("DeviceNo") %></td>
                    <td><%# DeviceType(Eval("Type")) %></td>
                </tr>
            </ItemTemplate>
            <EmptyDataTemplate>没有设备</EmptyDataTemplate>
        </asp:ListView>
        <webdiyer:AspNetPager ID="xPager" runat="server" PageSize="15" OnPageChanging="xPager_PageChanging" />
    </div>
    </form>
</body>
</html>
