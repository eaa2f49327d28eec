<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Cloud.aspx.cs" Inherits="melvaTorManagementWeb.Cloud" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>iMenu 云管理平台 - 登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <h2>iMenu 云管理平台</h2>
    <table>
        <tr><td>工号：</td><td><input type="text" id="txtName" runat="server" /></td></tr>
        <tr><td>密码：</td><td><input type="password" id="txtPwd" runat="server" /></td></tr>
        <tr><td>验证码：</td><td><input type="text" id="txtYz" runat="server" size="6" />
            <img src="ValidateCode.aspx" alt="验证码" onclick="this.src='ValidateCode.aspx?'+Math.random()" /></td></tr>
        <tr><td></td><td><asp:ImageButton ID="imgBtnLogin" runat="server" AlternateText="登录" OnClick="imgBtnLogin_Click" /></td></tr>
    </table>
    <h3>最新加入的餐厅</h3>
    <ul>
        <asp:Repeater ID="repList" runat="server">
            <ItemTemplate><li><%# Eval("Name") %></li></ItemTemplate>
        </asp:Repeater>
    </ul>
    </form>
</body>
</html>
