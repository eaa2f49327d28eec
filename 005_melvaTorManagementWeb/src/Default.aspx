<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="melvaTorManagementWeb.DefaultPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>iMenu 云管理平台</title>
</head>
<body>
    <form id="form1" runat="server">
    <p><%= Server.HtmlEncode(UserState.AdminName) %> | <a href="Logout.aspx">退出</a></p>
    <h3>系统管理</h3>
    <ul>
        <li><a href="Department.aspx">门店管理</a></li>
        <li><a href="DepartmentiMenuBG.aspx">门店背景</a></li>
        <li><a href="EmployeeManager.aspx">员工管理</a></li>
        <li><a href="Area.aspx">区域管理</a></li>
        <li><a href="Languages.aspx">语言管理</a></li>
        <li><a href="ModulePage.aspx">模块管理</a></li>
        <li><a href="ModuleItemPage.aspx">模块项管理</a></li>
        <li><a href="ModuleItemPrivilegeInit.aspx">模块项权限初始化</a></li>
        <li><a href="Role.aspx">角色管理</a></li>
        <li><a href="UserRole.aspx">角色模块</a></li>
    </ul>
    <h3>菜谱管理</h3>
    <ul>
        <li><a href="MenuBook.aspx">菜谱</a></li>
        <li><a href="MenuBook_Children.aspx">门店菜谱</a></li>
        <li><a href="RecommendDishOrder.aspx">推荐菜排序</a></li>
        <li><a href="CookStyle.aspx">菜系</a></li>
        <li><a href="Cuisines.aspx">菜类</a></li>
        <li><a href="CuisinesTwo.aspx">子菜类</a></li>
        <li><a href="CuisinesProductPage.aspx">菜类商品</a></li>
    </ul>
    <h3>商品管理</h3>
    <ul>
        <li><a href="Dish.aspx">菜品</a></li>
        <li><a href="DishPicture.aspx">菜品图片</a></li>
        <li><a href="DishPreview.aspx">菜品预览</a></li>
        <li><a href="Dish_ProductPicture.aspx">菜品说明图片</a></li>
        <li><a href="CurrentPriceDishPicture.aspx">时价菜图片</a></li>
        <li><a href="Drink.aspx">酒水</a></li>
        <li><a href="Drink_Picture.aspx">酒水图片</a></li>
        <li><a href="DrinkInit.aspx">酒水初始化</a></li>
        <li><a href="CigarettePage.aspx">香烟</a></li>
        <li><a href="SeasonDish.aspx">时价菜</a></li>
        <li><a href="SeasonDish_Init.aspx">时价菜初始化</a></li>
        <li><a href="ProductSetPage.aspx">套餐</a></li>
        <li><a href="ProductType.aspx">商品类别</a></li>
        <li><a href="PublicDish.aspx">公共菜品</a></li>
        <li><a href="PublicDrink.aspx">公共酒水</a></li>
        <li><a href="PublicCigarette.aspx">公共香烟</a></li>
        <li><a href="PublicSeasonDish.aspx">公共时价菜</a></li>
        <li><a href="PublicProductSet.aspx">公共套餐</a></li>
    </ul>
    <h3>门店设置</h3>
    <ul>
        <li><a href="TableBox.aspx">台位</a></li>
        <li><a href="ModeListPage.aspx">做法</a></li>
        <li><a href="FoodModePage.aspx">口味要求</a></li>
        <li><a href="WelcomPages.aspx">欢迎页</a></li>
        <li><a href="WelcomePhoto.aspx">欢迎图片</a></li>
        <li><a href="DeviceWelcomePageInfo.aspx">设备欢迎页</a></li>
        <li><a href="Ad.aspx">广告</a></li>
        <li><a href="GuestViewSetUp.aspx">客人界面设置</a></li>
        <li><a href="ViewSetUp.aspx">界面设置</a></li>
        <li><a href="UpdateViewSetUp.aspx">界面设置修改</a></li>
        <li><a href="InitData/InitData.aspx">数据初始化</a></li>
        <li><a href="InitData/InitExcel.aspx">Excel导入</a></li>
        <li><a href="InitData/UpdateXML.aspx">XML更新</a></li>
        <li><a href="Manage/ThumbnailPage.aspx">缩略图</a></li>
    </ul>
    </form>
</body>
</html>
