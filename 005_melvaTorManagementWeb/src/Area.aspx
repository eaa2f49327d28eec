<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AreaPage.aspx.cs" Inherits="melvaTorManagementWeb.AreaPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>区域管理</title></head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 区域管理</p>
    <div id="SearchBarStatus" runat="server">
        关键字：<asp:TextBox ID="txtKeywords" runat="server" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
        每页：<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
    </div>
    <asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
    <div id="ListPanel" runat="server">
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="AreaId" AllowSorting="true"
            OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting" OnRowEditing="gvList_RowEditing">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="AreaName" HeaderText="区域名称" SortExpression="AreaName" />
                <asp:BoundField DataField="AreaCode" HeaderText="区域编号" SortExpression="AreaCode" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edit" CommandArgument='<%# Eval("AreaId") %>' Visible='<%# IsCanEdit %>' />
                        <asp:Button ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("AreaId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server">
        <asp:Label ID="lblOperateMode" runat="server" />
        <table>
            <tr><td>区域名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>区域编号：</td><td><asp:TextBox ID="txtCode" runat="server" /></td></tr>
        </table>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
</body>
</html>
