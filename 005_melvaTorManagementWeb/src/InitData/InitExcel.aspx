<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InitExcel.aspx.cs" Inherits="melvaTorManagementWeb.InitData.InitExcel" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Excel导入</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <p>文件 <asp:TextBox ID="ExcelId" runat="server" ReadOnly="true" /></p>
    <p>菜品(工作表“菜”) <asp:FileUpload ID="FileUploadExcelDish" runat="server" />
        <asp:Button ID="UploadExcelDishBtn" runat="server" Text="导入菜品" OnClick="UploadExcelDishBtn_Click" /></p>
    <p>酒水(工作表 Sheet1) <asp:FileUpload ID="FileUploadExcelDrink" runat="server" />
        <asp:Button ID="UploadExcelDrinkBtn" runat="server" Text="导入酒水" OnClick="UploadExcelDrinkBtn_Click" /></p>
    <p>时价菜(工作表 Sheet1) <asp:FileUpload ID="FileUploadExcelSeason" runat="server" />
        <asp:Button ID="UploadExcelSeasonBtn" runat="server" Text="导入时价菜" OnClick="UploadExcelSeasonBtn_Click" /></p>
    </form>
</body>
</html>
