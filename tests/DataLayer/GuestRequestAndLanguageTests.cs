using System;
using System.Linq;
using telveDor;
using Xunit;

namespace BackEnd.Tests.DataLayer
{
    /// <summary>Guest requests in their catalogues and on products, food modes with their mode lists, and languages.</summary>
    [Collection("DataLayer")]
    public class GuestRequestAndLanguageTests
    {
        readonly string conn;
        readonly Guid root;
        public GuestRequestAndLanguageTests(DataLayerDatabase db)
        {
            conn = db.ConnectString;
            root = new Department(conn).List(null, "zh-cn").Single().DepartmentID;
        }

        [Fact]
        public void GuestRequestsAreFiledInCataloguesAndLinkedToProducts()
        {
            var catalogs = new GuestRequestCatalog(conn);
            Guid? taste = null, cooking = null;
            Assert.True(catalogs.Add(ref taste, "KW", "口味", "口味", "", "zh-cn", root), Why.Error(catalogs));
            Assert.True(catalogs.Add(ref cooking, "ZF", "做法", "做法", "", "zh-cn", root), Why.Error(catalogs));
            Assert.Equal(2, catalogs.List(root).Count(x => x.LanguageId == "zh-cn"));

            var requests = new GuestRequest(conn);
            Guid? spicy = null, mild = null;
            Assert.True(requests.Add(ref spicy, root, "R01", 1, "加辣", "more chili", "zh-cn", taste.Value), Why.Error(requests));
            Assert.True(requests.Add(ref mild, root, "R02", 1, "微辣", "", "zh-cn", taste.Value), Why.Error(requests));
            Assert.True(requests.Add("R03", 2, "打包"), Why.Error(requests));
            int? count = 0;
            var zh = requests.Query("", "zh-cn", "", "", 10, 1, ref count);
            Assert.Contains(zh, x => x.Code == "R01" && x.DisplayName == "加辣");
            Assert.Contains(zh, x => x.Code == "R03");
            Assert.True(requests.CheckByCode("R02"));
            Assert.Equal(taste, requests.GetCatalogId(mild.Value));
            Assert.False(catalogs.CheckCanDelete(taste.Value));

            Assert.True(requests.Update("R02", mild.Value, 1, "微辣", root, "Mild", "", "en-us", cooking.Value));
            Assert.Equal(cooking, requests.GetCatalogId(mild.Value));
            var english = new viewGuestRequest();
            Assert.True(requests.Load(mild.Value, "en-us", ref english));
            Assert.Equal("Mild", english.DisplayName);

            Guid? type = null;
            Assert.True(new ProductType(conn).Add(ref type, 1, "要求类别", "GR", root));
            Assert.True(new Dish(conn).Add("水煮鱼", "zh-cn", root, "", "", "", null, 0m, "份", "", false, 1, 58m, "R9001", type.Value, 1, 58m, false, 1, 0, "", "", false, 1));
            var product = new Product(conn);
            Assert.True(product.Load("R9001"));
            var onProduct = new ProductGuestRequest { ConnectString = conn };
            Assert.True(onProduct.Add(product.ProductId, spicy.Value));
            Assert.True(onProduct.Add(product.ProductId, mild.Value));
            Assert.Single(onProduct.List(spicy.Value));
            Assert.True(onProduct.Clean(product.ProductId));
            Assert.Empty(onProduct.List(spicy.Value));

            Assert.True(requests.DeleteBatch(spicy + "," + mild), Why.Error(requests));
            Assert.False(requests.CheckByCode("R01"));
            Assert.True(catalogs.CheckCanDelete(taste.Value));
            Assert.True(catalogs.Delete(taste.Value));
        }

        [Fact]
        public void FoodModesUseModeListsWhichThenCannotBeDropped()
        {
            var modes = new ModeList(conn);
            Assert.True(modes.Add("L1", "小份", "small", ""), Why.Error(modes));
            Assert.True(modes.Add("L2", "大份", "large", ""), Why.Error(modes));
            int? count = 0;
            var lists = modes.Query("L", "", "", 10, 1, ref count);
            Assert.Equal(2, lists.Count);

            var food = new FoodMode(conn);
            Guid? portion = null;
            Assert.True(food.Add(ref portion, "F1", "份量", "portion", ""), Why.Error(food));
            var links = new FoodModeList(conn);
            foreach (var l in lists)
                Assert.True(links.Add(portion.Value, l.ModeListId), Why.Error(links));
            Assert.Equal(2, links.List(portion.Value).Count);
            Assert.True(links.IsBeUsed(lists[0].ModeListId));
            Assert.True(food.Update(portion, "F1", "份量大小", "portion", ""));
            Assert.True(food.Load(portion.Value));
            Assert.Equal("份量大小", food.Description1);

            Assert.True(food.Delete(portion.Value));
            Assert.False(links.IsBeUsed(lists[0].ModeListId));
            Assert.True(modes.DeleteBatch(lists[0].ModeListId + "," + lists[1].ModeListId));
            Assert.Null(modes.Query("L", "", "", 10, 1, ref count));
        }

        [Fact]
        public void LanguagesAreAddedOnceAndRemoved()
        {
            var languages = new Language(conn);
            Assert.True(languages.Add("ja-jp", "日本語", 8), Why.Error(languages));
            Assert.True(languages.Add("fr-fr", "Français", 4), Why.Error(languages));
            Assert.False(languages.Add("ja-jp", "重复", 16));
            Assert.True(languages.Update("fr-fr", "French", 4));
            Assert.True(languages.Load("fr-fr"));
            Assert.Equal("French", languages.Name);
            Assert.Equal(new[] { "en-us", "fr-fr", "ja-jp", "zh-cn" }, languages.List().Select(x => x.LanguageId).OrderBy(x => x).ToArray());
            var ja = new Language(conn);
            Assert.True(ja.Load("ja-jp"));
            var fr = new Language(conn);
            Assert.True(fr.Load("fr-fr"));
            Assert.True(languages.DeleteBatch(ja.ID + "," + fr.ID), Why.Error(languages));
            Assert.Equal(new[] { "en-us", "zh-cn" }, languages.List().Select(x => x.LanguageId).OrderBy(x => x).ToArray());
        }
    }
}
