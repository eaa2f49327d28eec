<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MenuBook_Children.aspx.cs" Inherits="melvaTorManagementWeb.DepartmentMenuBooks" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>门店菜谱</title></head>
<body>
<form id="form1" runat="server">
<h3>门店菜谱 (上级门店的菜谱)</h3>
<asp:Button ID="rbChinese" runat="server" OnClick="rbChinese_CheckedChanged" Text="中文" />
<asp:Button ID="rbEnglish" runat="server" OnClick="rbEnglish_CheckedChanged" Text="English" />
<div id="SearchBarStatus" runat="server">
  关键字 <asp:TextBox ID="txtKeywords" runat="server" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="搜索" OnClick="ibtnSearch_Click" />
  每页 <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
  </asp:DropDownList>
</div>
<div id="ListPanel" runat="server">
  <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" DataKeyNames="MenuBookId" AllowSorting="true"
      OnRowCommand="gvList_RowCommand" OnRowCreated="gvList_RowCreated" OnSorting="gvList_Sorting">
    <Columns>
      <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="Name" HeaderText="菜谱名称" SortExpression="Name" />
      <asp:BoundField DataField="OrderNo" HeaderText="排序" SortExpression="OrderNo" />
      <asp:TemplateField HeaderText="封面"><ItemTemplate><img class="imgPreview" src="<%# GetImagePath(Eval("CoverPage") as string) %>" alt="" width="60" /></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetCopyOrNot(Eval("MenuBookId").ToString()) %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:Button ID="lbtnCopy" runat="server" CommandName="del" CommandArgument='<%# Eval("MenuBookId") %>' Text="添加/删除" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <webdiyer:AspNetPager ID="xPager" runat="server" OnPageChanging="xPager_PageChanging" />
</div>
<div id="EditPanel" runat="server" visible="false"></div>
</form>
</body>
</html>
