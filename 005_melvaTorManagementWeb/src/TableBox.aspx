<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TableBox.aspx.cs" Inherits="melvaTorManagementWeb.TableBoxs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>台位</title>
</head>
<body>
    <form id="form1" runat="server">
    <div id="SearchBarStatus" runat="server">
        关键字 <asp:TextBox ID="txtKeywords" runat="server" />
        区域 <asp:DropDownList ID="drAreaList" runat="server" OnSelectedIndexChanged="drAreaList_SelectedIndexChanged" />
        <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="查询" OnClick="ibtnSearch_Click" />
        每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
            <asp:ListItem>15</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
    </div>
    <asp:ImageButton ID="ibtnAdd" runat="server" AlternateText="添加" Enabled="false" OnClick="ibtnAdd_Click" />
    <asp:ImageButton ID="ibtnDelete" runat="server" AlternateText="删除选中" Enabled="false" OnClick="ibtnDelete_Click" OnClientClick="return confirm('确定删除选中的餐座吗？');" />
    <div id="ListPanel" runat="server">
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="TableBoxId" AllowSorting="true"
            OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Name" HeaderText="名称" SortExpression="Name" />
                <asp:BoundField DataField="Code" HeaderText="编号" SortExpression="Code" />
                <asp:BoundField DataField="SeatNum" HeaderText="座位数" SortExpression="SeatNum" />
                <asp:TemplateField HeaderText="区域"><ItemTemplate><%# GetAreaName(Eval("AreaId").ToString()) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edi" CommandArgument='<%# Eval("TableBoxId") %>' Visible='<%# IsCanEdit %>' />
                        <asp:Button ID="btnDelete" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("TableBoxId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="xPager" runat="server" PageSize="15" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server">
        <asp:Label ID="lblOperateMode" runat="server" />
        <p>名称 <asp:TextBox ID="txtName" runat="server" /></p>
        <p>编号 <asp:TextBox ID="txtCode" runat="server" /></p>
        <p>位置 <asp:RadioButton ID="rptHall" runat="server" GroupName="Position" Text="大厅餐位" Checked="true" />
            <asp:RadioButton ID="rbtBox" runat="server" GroupName="Position" Text="包厢餐位" /></p>
        <p>形状 <asp:RadioButton ID="rptCircle" runat="server" GroupName="Shape" Text="圆桌" Checked="true" />
            <asp:RadioButton ID="rptSquare" runat="server" GroupName="Shape" Text="方桌" />
            <asp:RadioButton ID="rptIrregular" runat="server" GroupName="Shape" Text="不规则" /></p>
        <p>座位数 <asp:TextBox ID="txtSeatNum" runat="server" /></p>
        <p>区域 <asp:DropDownList ID="ddlArea" runat="server" /></p>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
</body>
</html>
