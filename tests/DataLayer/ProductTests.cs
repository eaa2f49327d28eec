/*
 * Tests product types and the four product kinds (dishes, drinks, cigarettes and set meals)
 * against the data-layer database, then a branch adopting shared dishes. Each kind is added with a
 * sale price and a store price, found again through a paged query filtered by store and type, and
 * reloaded into its view class for one language. The paged queries report the total row count
 * through a ref argument. Each product test makes its own type, so its query only sees its own
 * products.
 */
using System;
using System.Linq;
using telveDor;
using Xunit;

namespace BackEnd.Tests.DataLayer
{
    /// <summary>Product types, dishes, drinks, cigarettes and set meals, and a store's price and status of them.</summary>
    [Collection("DataLayer")]
    public class ProductTests
    {
        readonly string conn;
        readonly Guid root;
        public ProductTests(DataLayerDatabase db)
        {
            conn = db.ConnectString;
            root = new Department(conn).List(null, "zh-cn").Single().DepartmentID;
        }

        Guid NewType(string name)
        {
            Guid? id = null;
            // The code is T followed by the name's length, so the four-character names used here
            // all give T4, and Add has to accept it each time.
            Assert.True(new ProductType(conn).Add(ref id, 1, name, "T" + name.Length, root));
            return id.Value;
        }

        [Fact]
        public void ProductTypesAreListedAndADuplicateNameOrCodeIsSeen()
        {
            var types = new ProductType(conn);
            Guid? hot = null, cold = null;
            Assert.True(types.Add(ref hot, 1, "热菜类", "HT", root));
            Assert.True(types.Add(ref cold, 2, "凉菜类", "CD", root));
            // Renames the second type; afterwards its old name no longer counts as existing.
            Assert.True(types.Update(cold, 3, "冷菜类", "CD"));
            Assert.True(types.NameIsExist("热菜类", root));
            Assert.True(types.CodeIsExist("HT", root));
            Assert.False(types.NameIsExist("凉菜类", root));
            // ReturnIdByName finds the type by name within the store.
            Assert.Equal(hot, types.ReturnIdByName("热菜类", root));
            // The deleted type drops out of List while the renamed one stays.
            Assert.True(types.Delete(hot.Value));
            var names = types.List(root).Select(x => x.Name).ToList();
            Assert.Contains("冷菜类", names);
            Assert.DoesNotContain("热菜类", names);
        }

        [Fact]
        public void DishesAreAddedInTwoLanguagesAndFoundByTheStore()
        {
            Guid type = NewType("菜品类别");
            var dish = new Dish(conn);
            // In this call 38.5 is the sale price and 36 the store price, as the reads below show.
            Assert.True(dish.Add("宫保鸡丁", "zh-cn", root, "brief", "chicken", "fry", null, 300m, "份", "", true, 1, 38.5m, "D1001", type, 1, 36m, true, 1, 0, "FF0000", "", false, 1), Why.Error(dish));
            Assert.True(dish.Add("麻婆豆腐", "zh-cn", root, "brief", "tofu", "stew", null, 200m, "份", "", false, 1, 18m, "D1002", type, 1, 18m, false, 1, 0, "FF0000", "", false, 2), Why.Error(dish));
            int? count = 0;
            var mine = dish.QueryByDepartment("zh-cn", "", "", "", 10, 1, ref count, root, type);
            // count is set through ref to the number of matching rows, 2 for the two dishes of
            // this type.
            Assert.Equal(2, count);
            var gongbao = mine.Single(x => x.ProductNo == "D1001");
            Assert.Equal(36m, gongbao.DepartmentPrice);
            Assert.Equal("份", gongbao.Unit);
            Assert.True(dish.CheckByCode("D1002"));

            // Setting the English name leaves the zh-cn sale price at 38.5.
            Assert.True(dish.Update(gongbao.ProductId, "Kung Pao Chicken"));
            var view = new viewDish();
            Assert.True(dish.Load(gongbao.ProductId, "zh-cn", ref view));
            Assert.Equal(38.5m, view.SalePrice);

            Assert.True(dish.Delete(gongbao.ProductId));
            // After the delete one dish of this type is left, and CheckDelete answers false for
            // the deleted one.
            Assert.Single(dish.QueryByDepartment("zh-cn", "", "", "", 10, 1, ref count, root, type));
            Assert.False(dish.CheckDelete(root, gongbao.ProductId));
        }

        [Fact]
        public void DrinksAreAddedUpdatedAndListedForTheStore()
        {
            Guid type = NewType("酒水类别");
            var drink = new Drink(conn);
            Assert.True(drink.Add("青岛啤酒", "zh-cn", root, "2020", "青岛", "500ml", "4", "4.3", false, 2, 8m, "W2001", type, 1, 8m, false, 1, 0, "000000", "beer", "瓶", 1, "", false), Why.Error(drink));
            Assert.True(drink.Add("橙汁", "zh-cn", root, "", "", "1L", "", "", true, 2, 20m, "W2002", type, 1, 22m, true, 1, 0, "000000", 2, "", false), Why.Error(drink));
            int? count = 0;
            var list = drink.Query("zh-cn", "", "", "", 10, 1, ref count, root, type);
            // The product numbers are sorted before comparing, so the query's own order doesn't
            // matter.
            Assert.Equal(new[] { "W2001", "W2002" }, list.Select(x => x.ProductNo).OrderBy(x => x).ToArray());
            Guid juice = list.Single(x => x.ProductNo == "W2002").ProductId;
            // Update rewrites the name and both prices; the reload shows the new name and the
            // store price of 25.
            Assert.True(drink.Update(juice, "鲜榨橙汁", "zh-cn", root, "", "", "1L", "", "", true, 2, 25m, "W2002", type, 1, 25m, true, 1, 0, "000000", 2, "", false), Why.Error(drink));
            var view = new viewDepartmentDrink();
            Assert.True(drink.Load(juice, "zh-cn", root, ref view));
            Assert.Equal("鲜榨橙汁", view.Name);
            Assert.Equal(25m, view.DepartmentPrice);
        }

        [Fact]
        public void CigarettesAreAddedAndUpdatedInAnotherLanguage()
        {
            Guid type = NewType("香烟类别");
            var cig = new Cigarette(conn);
            Assert.True(cig.Add("中华", "硬盒", "20支", "10mg", "1.0mg", "12mg", "zh-cn", root, false, 3, 45m, "C3001", type, 1, 45m, false, 1, 0, "000000", 1), Why.Error(cig));
            Assert.True(cig.Add("玉溪", "软盒", "20支", "11mg", "1.1mg", "13mg", "zh-cn", root, false, 3, 23m, "C3002", type, 1, 23m, false, 1, 0, "000000", 2), Why.Error(cig));
            int? count = 0;
            var list = cig.Query("zh-cn", "", "", "", 10, 1, ref count, root, type);
            Assert.Equal(2, list.Count);
            Guid yuxi = list.Single(x => x.ProductNo == "C3002").ProductId;
            // The update is made in en-us, so the English load gets the new name while the zh-cn
            // load still gives the original one; CO reads 13mg in both.
            Assert.True(cig.Update(yuxi, "Yuxi", "soft", "20", "11mg", "1.1mg", "13mg", "en-us", root, false, 3, 24m, "C3002", type, 1, 24m, false, 1, 0, "000000", 2), Why.Error(cig));
            var english = new viewCigarette();
            Assert.True(cig.Load(yuxi, "en-us", ref english));
            Assert.Equal("Yuxi", english.Name);
            Assert.Equal("13mg", english.CO);
            Assert.True(cig.Load(yuxi, "zh-cn"));
            Assert.Equal("玉溪", cig.Name);
            Assert.Equal("13mg", cig.CO);
            Assert.True(cig.CheckDelete(root, yuxi));
        }

        [Fact]
        public void SetMealsAreAddedAndListedForTheStore()
        {
            Guid type = NewType("套餐类别");
            var set = new ProductSet(conn);
            // For the first set meal 128 is the sale price and 118 the store price.
            Assert.True(set.Add(true, 5, 128m, "P5001", type, root, 1, 118m, true, 1, "zh-cn", "双人套餐", "两菜一汤", 0, "000000", 1), Why.Error(set));
            Assert.True(set.Add(false, 5, 198m, "P5002", type, root, 1, 198m, false, 1, "zh-cn", "家庭套餐", "四菜一汤", 0, "000000", 2), Why.Error(set));
            int? count = 0;
            var list = set.Query("zh-cn", "", "", "", 10, 1, ref count, root, type);
            Assert.Equal(2, list.Count);
            var two = list.Single(x => x.ProductNo == "P5001");
            Assert.Equal(118m, two.DepartmentPrice);
            // Update takes its arguments in a different order from Add; here it renames the meal
            // and sets the store price to 108, both seen in the reload.
            Assert.True(set.Update(two.ProductId, true, 5, 128m, "P5001", type, 1, "zh-cn", "情侣套餐", "两菜一汤", 1, 108m, true, root, 0, "000000", 1), Why.Error(set));
            var view = new viewDepartmentProductSet();
            Assert.True(set.Load(two.ProductId, "zh-cn", root, ref view));
            Assert.Equal("情侣套餐", view.Name);
            Assert.Equal(108m, view.DepartmentPrice);
        }

        [Fact]
        public void AStoreAdoptsASharedProductWithItsOwnPriceAndStatus()
        {
            Guid type = NewType("共享类别");
            Guid? branch = null;
            var dept = new Department(conn);
            // A branch department under the root store, which adopts the root's dishes below.
            Assert.True(dept.Add(ref branch, root, "分店", 1, 9, "", "", "", "zh-cn", "B01"));
            var dish = new Dish(conn);
            Assert.True(dish.Add("红烧肉", "zh-cn", root, "", "", "", null, 0m, "份", "", false, 1, 48m, "D6001", type, 1, 48m, false, 1, 0, "000000", "", false, 1));
            Assert.True(dish.Add("清炒时蔬", "zh-cn", root, "", "", "", null, 0m, "份", "", false, 1, 16m, "D6002", type, 1, 16m, false, 1, 0, "000000", "", false, 2));
            int? count = 0;
            var shared = dish.QueryByDepartment("zh-cn", "", "", "", 10, 1, ref count, root, type);
            var links = new DepartmentProduct(conn);
            foreach (var d in shared)
                Assert.True(links.Add(branch.Value, d.ProductId, d.SalePrice + 2, false, 1), Why.Error(links));
            Assert.False(links.Add(branch.Value, shared[0].ProductId, 1m, false, 1));
            Guid pork = shared.Single(x => x.ProductNo == "D6001").ProductId;

            // CheckRight gives 1 for the store that created the dish and 2 for the branch that
            // adopted it, and the dish now has 2 department links.
            Assert.Equal(1, links.CheckRight(root, pork));
            Assert.Equal(2, links.CheckRight(branch.Value, pork));
            Assert.Equal(2, links.GetNumByProductId(pork));
            Assert.True(links.Update(branch.Value, pork, 1, 52m, true, 3));
            // After Update sets the branch price to 52, ChangeIsLock leaves the branch's sale
            // status at 0.
            Assert.True(links.ChangeIsLock(branch.Value, pork), Why.Error(links));
            Assert.True(links.Load(pork, branch.Value));
            Assert.Equal(0, links.SaleStatus);
            Assert.Equal(52m, links.DepartmentPrice);
            Assert.True(links.GetUpDepartmentSaleStatus(pork));

            Assert.True(links.Delete(branch.Value, pork));
            // Dropping the branch's link to the pork dish leaves only the other adopted dish in
            // the branch's query.
            Assert.Single(dish.QueryByDepartment("zh-cn", "", "", "", 10, 1, ref count, branch.Value, type));
        }
    }
}
