/*
 * Exercises menu books, cook styles, dish categories (Cuisines) and the products placed in them
 * against the shared DataLayer database. The constructor takes as root the one department that the
 * zh-cn department list returns. NewBook adds a fresh menu book under root with a new Guid, so
 * each test works on its own book. The tests add rows, read them back through view objects filled
 * by ref, and delete some to check what the listings return afterwards.
 */
using System;
using System.Linq;
using telveDor;
using Xunit;

namespace BackEnd.Tests.DataLayer
{
    /// <summary>Menu books and their stores, cook styles, dish categories and the products in them.</summary>
    [Collection("DataLayer")]
    public class MenuTests
    {
        readonly string conn;
        readonly Guid root;
        public MenuTests(DataLayerDatabase db)
        {
            conn = db.ConnectString;
            // Single throws unless List(null, "zh-cn") returns exactly one department.
            root = new Department(conn).List(null, "zh-cn").Single().DepartmentID;
        }

        Guid NewBook(string name)
        {
            Guid id = Guid.NewGuid();
            // Asserting inside the helper fails the calling test at once if the book cannot be
            // added; the Guid is made here so the caller has it without a lookup.
            Assert.True(new MenuBook(conn).Add(id, name, "cover.png", "thumb.png", "cmd.png", "first.png", "last.png", root, "zh-cn", 1));
            return id;
        }

        [Fact]
        public void MenuBooksBelongToTheirStoreAndCanBeLentToAnother()
        {
            var books = new MenuBook(conn);
            Guid lunch = NewBook("午餐菜谱"), dinner = NewBook("晚餐菜谱");
            // Updating with en-us gives the dinner book an English name next to its zh-cn one;
            // Load with the same language returns that name in the ViewMenuBook passed by ref.
            Assert.True(books.Update(dinner, "Dinner", "c.png", "t.png", "m.png", "f.png", "l.png", "en-us", 2));
            var english = new ViewMenuBook();
            Assert.True(books.Load(dinner, "en-us", ref english));
            Assert.Equal("Dinner", english.Name);

            var mine = books.ListByDepartment(root, "zh-cn").Select(x => x.MenuBookId).ToList();
            Assert.Contains(lunch, mine);
            Assert.Contains(dinner, mine);

            Guid? branch = null;
            Assert.True(new Department(conn).Add(ref branch, root, "借用店", 1, 5, "", "", "", "zh-cn", "L01"));
            var link = new DepartmentMenuBook(conn);
            Assert.True(link.Add(branch.Value, lunch, 2), Why.Error(link));
            // CheckRight reflects the DepartmentMenuBook link, not ownership: it is true for the
            // branch that borrowed lunch and false for root, which created it but has no link row.
            Assert.True(link.CheckRight(branch.Value, lunch));
            Assert.False(link.CheckRight(root, lunch));
            Assert.Single(books.ListByDepartment(branch.Value, "zh-cn"));
            Assert.True(link.Delete(branch.Value, lunch));
            // With its only link removed, the branch gets null rather than an empty list.
            Assert.Null(books.ListByDepartment(branch.Value, "zh-cn"));

            Assert.True(books.Delete(dinner));
            Assert.DoesNotContain(dinner, books.ListByDepartment(root, "zh-cn").Select(x => x.MenuBookId));
        }

        [Fact]
        public void CookStylesAndCategoriesFormTheMenuTree()
        {
            Guid book = NewBook("分类菜谱");
            var styles = new CookStyle(conn);
            Guid hot = Guid.NewGuid(), cold = Guid.NewGuid();
            Assert.True(styles.Add(hot, "", 2, "热菜", "t.png", "m.png", book, "zh-cn", "H"), Why.Error(styles));
            Assert.True(styles.Add(cold, "", 1, "凉菜", "t.png", "m.png", book, "zh-cn", "C"), Why.Error(styles));
            Assert.True(styles.Update(cold, "", 1, "Cold", "t.png", "m.png", book, "en-us", "C"), Why.Error(styles));
            // Hot was added with 2 and cold with 1, yet hot is expected first, so the list is not
            // ascending on that argument; cold keeps its zh-cn name after the en-us Update.
            Assert.Equal(new[] { "热菜", "凉菜" }, styles.List(book, "zh-cn").Select(x => x.Name).ToArray());
            var english = new viewCookStyle();
            Assert.True(styles.Load(cold, "en-us", ref english));
            Assert.Equal("Cold", english.Name);

            var cats = new Cuisines(conn);
            Guid meat = Guid.NewGuid(), pork = Guid.NewGuid();
            Assert.True(cats.Add(meat, 1, hot, null, 1, "", book, "肉类", "a.png", "b.png", "zh-cn", 1, "M", 0), Why.Error(cats));
            // Pork's parent is meat, so its GlobalPath must be meat's GlobalPath followed by "-"
            // and pork's ID: if meat's path is P, pork's is "P-" plus that ID.
            Assert.True(cats.Add(pork, 1, hot, meat, 2, "", book, "猪肉", "a.png", "b.png", "zh-cn", 1, "MP", 0), Why.Error(cats));
            // This overload names the cook style by its code "C" rather than a Guid; the category
            // lands under cold, as List(cold, ...) shows below.
            Assert.True(cats.Add(book, "C", "拌菜", "CB", 3), Why.Error(cats));
            var meatView = new viewCuisines();
            var porkView = new viewCuisines();
            Assert.True(cats.Load(meat, "zh-cn", ref meatView));
            Assert.True(cats.Load(pork, "zh-cn", ref porkView));
            Assert.Equal(meatView.GlobalPath + "-" + porkView.ID, porkView.GlobalPath);
            Assert.Equal("拌菜", cats.List(cold, book, "zh-cn").Single().Name);
            // True for a code already used in this book.
            Assert.True(cats.CheckCodeExsit(book, "MP"));

            Assert.True(cats.UpdateByCuisinesId(pork, "p1.png", "p2.png", "zh-cn"));
            Assert.True(cats.Load(pork, "zh-cn", ref porkView));
            Assert.Equal("p1.png", porkView.MenuImage);
            // UpdateByCode finds the category by its code "M"; the second image given lands in
            // MenuSelectedImage.
            Assert.True(cats.UpdateByCode("M", "m1.png", "m2.png", "zh-cn"));
            Assert.True(cats.Load(meat, "zh-cn", ref meatView));
            Assert.Equal("m2.png", meatView.MenuSelectedImage);

            Assert.True(cats.Delete(meat));
            // After meat is deleted, hot has no category left, so pork, its child, goes as well;
            // List gives null, not an empty list.
            Assert.Null(cats.List(hot, book, "zh-cn"));
            Assert.True(styles.Delete(cold));
            Assert.Single(styles.List(book, "zh-cn"));
        }

        [Fact]
        public void ProductsArePlacedInCategoriesPerStore()
        {
            Guid book = NewBook("商品菜谱");
            Guid style = Guid.NewGuid(), cat = Guid.NewGuid();
            Assert.True(new CookStyle(conn).Add(style, "", 1, "主食", "", "", book, "zh-cn", "Z"));
            Assert.True(new Cuisines(conn).Add(cat, 1, style, null, 1, "", book, "面食", "", "", "zh-cn", 1, "ZM", 0));
            Guid? type = null;
            Assert.True(new ProductType(conn).Add(ref type, 1, "主食类", "ZS", root));
            var dish = new Dish(conn);
            Assert.True(dish.Add("牛肉面", "zh-cn", root, "", "", "", null, 0m, "碗", "", false, 1, 22m, "N7001", type.Value, 1, 22m, false, 1, 0, "", "", false, 1));
            Assert.True(dish.Add("炸酱面", "zh-cn", root, "", "", "", null, 0m, "碗", "", false, 1, 18m, "N7002", type.Value, 1, 18m, false, 1, 0, "", "", false, 2));
            int? count = 0;
            // Both dishes were added for root with the new product type, so this query returns
            // both; the test uses [0] and [1] only as two different products and does not rely on
            // their order.
            var noodles = dish.QueryByDepartment("zh-cn", "", "", "", 10, 1, ref count, root, type.Value);

            var links = new CuisinesProduct(conn);
            foreach (var n in noodles)
                Assert.True(links.Add(cat, root, n.ProductId, 1, 0), Why.Error(links));
            Assert.True(links.CheckIfExist(cat, root, noodles[0].ProductId));
            Assert.Equal(2, links.List(root, book, "zh-cn").Count);
            Assert.Equal(book, links.ListMenuBook(root, noodles[1].ProductId, "zh-cn").Single().MenuBookId);
            var inCategory = new Cuisines(conn);
            Assert.True(inCategory.Load(cat));
            // DishNum counts the products linked to the category: 2 after both noodles are added.
            Assert.Equal(2, inCategory.DishNum);

            Assert.True(links.Delete(cat, root, noodles[0].ProductId));
            Assert.False(links.CheckIfExist(cat, root, noodles[0].ProductId));
            Assert.Single(links.List(root, book, "zh-cn"));
            // A product placed in two categories counts once in each (the menu book's and the cook style's 菜品 count).
            Guid more = Guid.NewGuid();
            Assert.True(new Cuisines(conn).Add(more, 1, style, null, 2, "", book, "粉类", "", "", "zh-cn", 2, "ZF", 0));
            Assert.True(links.Add(more, root, noodles[1].ProductId, 1, 0));
            Assert.Equal(2, links.List(root, book, "zh-cn").Count);
            Assert.Equal(2, links.List(root, style, book, "zh-cn").Count);
        }

        [Fact]
        public void DishesImportedFromThePosLandInTheirCategoryForTheMenuBooksStores()
        {
            Guid book = NewBook("导入菜谱");
            Guid style = Guid.NewGuid();
            Assert.True(new CookStyle(conn).Add(style, "", 1, "炒菜", "", "", book, "zh-cn", "IS"));
            var cats = new Cuisines(conn);
            Assert.True(cats.Add(book, "IS", "小炒", "IC", 1), Why.Error(cats));
            var product = new Product(conn);
            // Product.Add names the cook style and category by their codes "IS" and "IC" within
            // the book; the product is then placed for root, which owns the book.
            Assert.True(product.Add(book, "IS", "IC", "I001", "回锅肉", 32m, "份", false, "", 1), Why.Error(product));
            Assert.True(product.Add(book, "IS", "IC", "I002", "鱼香肉丝", 28m, "份", false, "", 2), Why.Error(product));
            // A second Add with code I002 succeeds and changes the price from 28 to 30 instead of
            // adding another product, as the Load below shows.
            Assert.True(product.Add(book, "IS", "IC", "I002", "鱼香肉丝", 30m, "份", false, "", 2), Why.Error(product));
            // "NONE" is no category code in this book, so Add returns false.
            Assert.False(product.Add(book, "IS", "NONE", "I003", "无类别", 1m, "份", false, "", 3));

            Assert.True(product.Load("I002"));
            Assert.Equal(30m, product.SalePrice);
            var placed = new CuisinesProduct(conn).List(root, book, "zh-cn");
            // Three successful Adds give two placements, so the repeated I002 did not place a
            // second row.
            Assert.Equal(2, placed.Count);
            Assert.All(placed, x => Assert.Equal("小炒", x.Name));
        }
    }
}
