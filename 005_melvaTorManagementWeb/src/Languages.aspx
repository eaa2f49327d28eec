<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Languages.aspx.cs" Inherits="melvaTorManagementWeb.Languages" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>语言管理</title></head>
<body>
    <form id="form1" runat="server">
    <p><a href="Default.aspx">首页</a> &gt; 语言管理</p>
    <div id="SearchBarStatus" runat="server">
        关键字：<asp:TextBox ID="txtKeywords" runat="server" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
        每页：<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
    </div>
    <asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
    <asp:ImageButton ID="ibtnDelete" runat="server" AlternateText="删除" Enabled="false" OnClick="ibtnDelete_Click" OnClientClick="return confirm('确定删除选中的项吗？');" />
    <div id="ListPanel" runat="server">
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" AllowSorting="true"
            OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="LanguageId" HeaderText="语言编号" SortExpression="LanguageId" />
                <asp:BoundField DataField="Name" HeaderText="名称" SortExpression="Name" />
                <asp:BoundField DataField="LanguageFlag" HeaderText="语言标志" SortExpression="LanguageFlag" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edi" CommandArgument='<%# Eval("ID") %>' Visible='<%# IsCanEdit %>' />
                        <asp:Button ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("ID") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server">
        <asp:Label ID="lblOperateMode" runat="server" />
        <table>
            <tr><td>语言编号：</td><td><asp:TextBox ID="txtLanguageId" runat="server" /></td></tr>
            <tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>语言标志：</td><td><asp:TextBox ID="txtLanguageFlag" runat="server" /></td></tr>
        </table>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
</body>
</html>
