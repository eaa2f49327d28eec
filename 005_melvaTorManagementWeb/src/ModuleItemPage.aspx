<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModuleItemPage.aspx.cs" Inherits="melvaTorManagementWeb.ModuleItemPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>模块项管理</title>
    <script type="text/javascript">
        function SaveChange_CallBack(r) { if (r.error) alert(r.error); else if (!r.value) alert('保存失败！'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 模块项管理</p>
    <div id="SearchBarStatus" runat="server">
        模块：<asp:DropDownList ID="ddlModuleItem" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlModuleItem_SelectedIndexChanged" />
        关键字：<asp:TextBox ID="txtKeywords" runat="server" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
        每页：<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
    </div>
    <asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
    <div id="ListPanel" runat="server">
        <asp:GridView ID="gvDataList" runat="server" AutoGenerateColumns="false" DataKeyNames="ModuleItemID" AllowSorting="true"
            OnRowCommand="gvDataList_RowCommand" OnRowCreated="gvDataList_RowCreated" OnRowDataBound="gvDataList_RowDataBound" OnSorting="gvDataList_Sorting">
            <Columns>
                <asp:BoundField DataField="Name" HeaderText="名称" SortExpression="Name" />
                <asp:BoundField DataField="ModuleName" HeaderText="所属模块" SortExpression="ModuleName" />
                <asp:BoundField DataField="PageUrl" HeaderText="页面" SortExpression="PageUrl" />
                <asp:BoundField DataField="OrderFlag" HeaderText="排序" SortExpression="OrderFlag" />
                <asp:TemplateField HeaderText="权限">
                    <ItemTemplate><asp:CheckBoxList ID="cblPrivilegeRight" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edt" CommandArgument='<%# Eval("ModuleItemID") %>' Visible='<%# IsCanEdit %>' />
                        <asp:Button ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("ModuleItemID") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server" visible="false">
        <asp:Label ID="lblOperateMode" runat="server" />
        <table>
            <tr><td>所属模块：</td><td><asp:DropDownList ID="ddlModule" runat="server" /></td></tr>
            <tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>页面：</td><td><asp:TextBox ID="txtPageUrl" runat="server" /></td></tr>
            <tr><td>排序：</td><td><asp:RadioButtonList ID="rblOrderFlag" runat="server" RepeatDirection="Horizontal" /></td></tr>
        </table>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
</body>
</html>
