<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WelcomPages.aspx.cs" Inherits="melvaTorManagementWeb.WelcomePages" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>欢迎页</title>
    <script type="text/javascript">
        function OpenPage(id) { window.open('DeviceWelcomePageInfo.aspx?id=' + id); }
    </script>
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
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="WelcomePageId" AllowSorting="true"
            OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnRowDataBound="gvList_RowDataBound" OnSorting="gvList_Sorting">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Title" HeaderText="标题" SortExpression="Title" />
                <asp:BoundField DataField="StartTime" HeaderText="开始时间" SortExpression="StartTime" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="EndTime" HeaderText="结束时间" SortExpression="EndTime" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="图片">
                    <ItemTemplate><a href='<%# GetImagePath(Eval("WelcomePageId").ToString()) %>' target="_blank"><%# GetImageName(Eval("WelcomePageId").ToString()) %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:LinkButton ID="lkbtnUsed" runat="server" Text="应用设备" />
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="edi" CommandArgument='<%# Eval("WelcomePageId") %>' Visible='<%# IsCanEdit %>' />
                        <asp:Button ID="btnDelete" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("WelcomePageId") %>' Visible='<%# IsCanDelete %>' OnClientClick="return confirm('确定删除吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="xPager" runat="server" PageSize="15" OnPageChanging="xPager_PageChanging" />
    </div>
    <div id="EditPanel" runat="server">
        <asp:Label ID="lblOperateMode" runat="server" />
        <p>标题 <asp:TextBox ID="txtTitle" runat="server" />
            坐标 <asp:TextBox ID="txtNameX" runat="server" Columns="4" /> * <asp:TextBox ID="txtNameY" runat="server" Columns="4" />
            颜色 <cp:ColorPicker ID="cpWelWordsColor" runat="server" /></p>
        <p>内容 <asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" />
            坐标 <asp:TextBox ID="txtContentX" runat="server" Columns="4" /> * <asp:TextBox ID="txtContentY" runat="server" Columns="4" />
            颜色 <cp:ColorPicker ID="cpWelContentColor" runat="server" /></p>
        <p>开始时间 <telerik:RadDatePicker ID="StartTime" runat="server" />
            结束时间 <telerik:RadDatePicker ID="EndTime" runat="server" /></p>
        <p>图片 <asp:RadioButtonList ID="rbtWelComePhoto" runat="server" RepeatDirection="Horizontal" /></p>
        <asp:Button ID="lbtnSave" runat="server" Text="保存" Enabled="false" OnClick="lbtnSave_Click" />
        <asp:Button ID="lbtnCancel" runat="server" Text="取消" OnClick="lbtnCancel_Click" />
    </div>
    </form>
</body>
</html>
