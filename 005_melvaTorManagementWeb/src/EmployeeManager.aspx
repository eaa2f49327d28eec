<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmployeeManager.aspx.cs" Inherits="melvaTorManagementWeb.EmployeeManager" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>员工管理</title></head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 员工管理</p>
    <div id="SearchBarStatus" runat="server">
        关键字：<asp:TextBox ID="txtKeywords" runat="server" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
        每页：<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
    </div>
    <asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" OnClick="ibtnAdd_Click" />
    <div id="ListPanel" runat="server">
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="EmployeeId" AllowSorting="true"
            OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting" OnRowEditing="gvList_RowEditing">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Name" HeaderText="姓名" SortExpression="Name" />
                <asp:BoundField DataField="WorkNo" HeaderText="工号" SortExpression="WorkNo" />
                <asp:BoundField DataField="Gender" HeaderText="性别" SortExpression="Gender" />
                <asp:BoundField DataField="Title" HeaderText="职务" SortExpression="Title" />
                <asp:TemplateField HeaderText="部门"><ItemTemplate><%# GetDepartmentName((Guid)Eval("DepartmentID")) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="角色"><ItemTemplate><%# GetRoleName((Guid)Eval("EmployeeId")) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="Edit" CommandArgument='<%# Container.DisplayIndex %>' />
                        <asp:Button ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("EmployeeId") %>' OnClientClick="return confirm('确定删除吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server">
        <asp:Label ID="lblOperateMode" runat="server" />
        <table>
            <tr><td>姓名：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>工号：</td><td><asp:TextBox ID="txtWorkNo" runat="server" /></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
            <tr><td>确认密码：</td><td><asp:TextBox ID="txtPassword2" runat="server" TextMode="Password" /></td></tr>
            <tr><td>性别：</td><td><asp:RadioButtonList ID="rblGender" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>职务：</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>确认码：</td><td><asp:TextBox ID="txtConfirmCode" runat="server" /></td></tr>
            <tr><td>部门：</td><td><asp:DropDownList ID="ddlDepartment" runat="server" /></td></tr>
            <tr><td>角色：</td><td><asp:DropDownList ID="ddlRole" runat="server" /></td></tr>
        </table>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
</body>
</html>
