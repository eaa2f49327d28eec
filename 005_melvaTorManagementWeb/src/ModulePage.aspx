<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModulePage.aspx.cs" Inherits="melvaTorManagementWeb.ModulePage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>模块管理</title></head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 模块管理</p>
    <div id="SearchBarStatus" runat="server">
        关键字：<asp:TextBox ID="txtKeywords" runat="server" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
        每页：<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
    </div>
    <asp:ImageButton ID="imgBtnNew" runat="server" AlternateText="添加" Enabled="false" OnClick="imgBtnNew_Click" />
    <div id="ListPanel" runat="server">
        <asp:GridView ID="gvDataList" runat="server" AutoGenerateColumns="false" DataKeyNames="ModuleID" AllowSorting="true"
            OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting" OnRowEditing="gvDataList_RowEditing">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Name" HeaderText="模块名称" SortExpression="Name" />
                <asp:BoundField DataField="Comment" HeaderText="说明" SortExpression="Comment" />
                <asp:BoundField DataField="OrderFlag" HeaderText="排序" SortExpression="OrderFlag" />
                <asp:BoundField DataField="PageUrl" HeaderText="页面" SortExpression="PageUrl" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edt" CommandArgument='<%# Eval("ModuleID") %>' Visible='<%# IsCanEdit %>' />
                        <asp:Button ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("ModuleID") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server" visible="false">
        <asp:Label ID="lblOperateMode" runat="server" />
        <table>
            <tr><td>模块名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>说明：</td><td><asp:TextBox ID="txtComment" runat="server" /></td></tr>
            <tr><td>排序：</td><td><asp:RadioButtonList ID="rblOrderFlag" runat="server" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>页面：</td><td><asp:TextBox ID="txtPageUrl" runat="server" /></td></tr>
        </table>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
</body>
</html>
