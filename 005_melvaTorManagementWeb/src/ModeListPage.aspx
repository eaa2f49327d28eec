<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModeListPage.aspx.cs" Inherits="melvaTorManagementWeb.ModeListPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>改码类型</title>
</head>
<body>
    <form id="form1" runat="server">
    <div id="SearchBarStatus" runat="server">
        关键字 <asp:TextBox ID="txtKeywords" runat="server" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="查询" OnClick="ibtnSearch_Click" />
        每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>15</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
    </div>
    <asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
    <div id="ListPanel" runat="server">
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="GuestRequestCatalogId" AllowSorting="true"
            OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="CatalogCode" HeaderText="编码" SortExpression="CatalogCode" />
                <asp:BoundField DataField="Name" HeaderText="名称" SortExpression="Name" />
                <asp:BoundField DataField="DisplayName" HeaderText="显示名称" SortExpression="DisplayName" />
                <asp:BoundField DataField="Comment" HeaderText="备注" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edi" CommandArgument='<%# Eval("GuestRequestCatalogId") %>' Visible='<%# IsCanEdit %>' />
                        <asp:Button ID="btnDelete" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("GuestRequestCatalogId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="xPager" runat="server" PageSize="15" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server">
        <asp:Label ID="lblOperateMode" runat="server" />
        <p>编码 <asp:TextBox ID="txtModeListValue" runat="server" /></p>
        <p>名称 <asp:TextBox ID="txtDescription1" runat="server" /></p>
        <p>显示名称 <asp:TextBox ID="txtDescription2" runat="server" /></p>
        <p>备注 <asp:TextBox ID="txtDescription3" runat="server" TextMode="MultiLine" /></p>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
</body>
</html>
