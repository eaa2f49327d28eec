/*
 * Runs two xUnit tests against the shared DataLayer database fixture. One builds two mode lists,
 * ties both to a new food mode through FoodModeList, updates the food mode and then deletes
 * everything. The other adds, updates, lists and batch-deletes languages. Each test removes the
 * rows it added, so the language list ends as the seeded en-us and zh-cn.
 */
using System;
using System.Linq;
using telveDor;
using Xunit;

namespace BackEnd.Tests.DataLayer
{
    /// <summary>Food modes with their mode lists, and languages.</summary>
    [Collection("DataLayer")]
    public class GuestRequestAndLanguageTests
    {
        readonly string conn;
        public GuestRequestAndLanguageTests(DataLayerDatabase db)
        {
            conn = db.ConnectString;
        }

        [Fact]
        public void FoodModesUseModeListsWhichThenCannotBeDropped()
        {
            var modes = new ModeList(conn);
            Assert.True(modes.Add("L1", "小份", "small", ""), Why.Error(modes));
            Assert.True(modes.Add("L2", "大份", "large", ""), Why.Error(modes));
            // count is passed by ref, so it needs a value before the call; the test never reads it
            // back.
            int? count = 0;
            var lists = modes.Query("L", "", "", 10, 1, ref count);
            // Exactly two matches means no other mode list in the database may match the "L"
            // filter, or this fails.
            Assert.Equal(2, lists.Count);
            var loaded = new ModeList(conn);
            Assert.True(loaded.Load(lists[0].ModeListId), Why.Error(loaded));

            var food = new FoodMode(conn);
            Guid? portion = null;
            // portion starts null and goes in by ref, so Add must fill in the new id;
            // portion.Value below throws if it does not.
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
            // This turns false once the food mode is deleted, so deleting a food mode also drops
            // its FoodModeList links.
            Assert.False(links.IsBeUsed(lists[0].ModeListId));
            Assert.True(modes.DeleteBatch(lists[0].ModeListId + "," + lists[1].ModeListId));
            // Query must give null, not an empty list, once both comma-joined ids are
            // batch-deleted.
            Assert.Null(modes.Query("L", "", "", 10, 1, ref count));
        }

        [Fact]
        public void LanguagesAreAddedOnceAndRemoved()
        {
            var languages = new Language(conn);
            Assert.True(languages.Add("ja-jp", "日本語", 8), Why.Error(languages));
            Assert.True(languages.Add("fr-fr", "Français", 4), Why.Error(languages));
            // Adding an existing language id again returns false instead of throwing.
            Assert.False(languages.Add("ja-jp", "重复", 16));
            Assert.True(languages.Update("fr-fr", "French", 4));
            Assert.True(languages.Load("fr-fr"));
            Assert.Equal("French", languages.Name);
            Assert.Equal(new[] { "en-us", "fr-fr", "ja-jp", "zh-cn" }, languages.List().Select(x => x.LanguageId).OrderBy(x => x).ToArray());
            var ja = new Language(conn);
            Assert.True(ja.Load("ja-jp"));
            var fr = new Language(conn);
            Assert.True(fr.Load("fr-fr"));
            // DeleteBatch takes the ID values read by two freshly loaded objects, joined by a
            // comma, not the LanguageId strings.
            Assert.True(languages.DeleteBatch(ja.ID + "," + fr.ID), Why.Error(languages));
            Assert.Equal(new[] { "en-us", "zh-cn" }, languages.List().Select(x => x.LanguageId).OrderBy(x => x).ToArray());
        }
    }
}
