/*
 * Checks picture specifications, product pictures and adverts on the data-layer database. A
 * picture needs a specification id, looked up by its number, and a product id, which is read back
 * through QueryByDepartment because Dish.Add returns none.
 */
using System;
using System.Linq;
using telveDor;
using Xunit;

namespace BackEnd.Tests.DataLayer
{
    /// <summary>Picture specifications and product pictures, and adverts.</summary>
    [Collection("DataLayer")]
    public class PictureAndScreenTests
    {
        readonly string conn;
        readonly Guid root;
        public PictureAndScreenTests(DataLayerDatabase db)
        {
            conn = db.ConnectString;
            root = new Department(conn).List(null, "zh-cn").Single().DepartmentID;
        }

        [Fact]
        public void ProductPicturesFollowTheSeededSpecifications()
        {
            var specs = new PictureSpecification(conn);
            // Specifications 0 and 2 must already exist; GetSpecGuidByNo gives Guid.Empty for a
            // number with no specification, as after the delete below.
            Guid small = specs.GetSpecGuidByNo(0), detail = specs.GetSpecGuidByNo(2);
            Assert.NotEqual(Guid.Empty, small);
            Assert.True(specs.Add(90, 120, "icon", 9));
            Guid icon = specs.GetSpecGuidByNo(9);
            Assert.True(specs.Update(icon, 100, 100, "icon", 9));
            Assert.True(specs.Load(icon));
            Assert.Equal(100, specs.Height);
            Assert.True(specs.Delete(icon));
            Assert.Equal(Guid.Empty, specs.GetSpecGuidByNo(9));

            Guid? type = null;
            Assert.True(new ProductType(conn).Add(ref type, 1, "图片类别", "PI", root));
            var dish = new Dish(conn);
            Assert.True(dish.Add("图片菜", "zh-cn", root, "", "", "", null, 0m, "份", "", false, 1, 10m, "G8001", type.Value, 1, 10m, false, 1, 0, "", "", false, 1));
            int? count = 0;
            Guid product = dish.QueryByDepartment("zh-cn", "图片菜", "", "", 10, 1, ref count, root, type.Value).Single().ProductId;

            var pictures = new ProductPicture(conn);
            Guid p1 = Guid.NewGuid(), p2 = Guid.NewGuid(), p3 = Guid.NewGuid();
            Assert.True(pictures.Add(p1, small, "Upload/S.PNG", 1, 100, "s.png", 1, product, root), Why.Error(pictures));
            Assert.True(pictures.Add(p2, detail, "upload/d.png", 2, 200, "d.png", 3, product, root), Why.Error(pictures));
            Assert.True(pictures.Add(p3, detail, "upload/d2.png", 3, 300, "d2.png", 2, product, root), Why.Error(pictures));
            Assert.Equal(3, pictures.List(product).Count);
            Assert.True(pictures.CheckExsit(product, small));
            // The URL was added as Upload/S.PNG and comes back lower-cased.
            Assert.Equal("upload/s.png", pictures.Load(product, 1, 0).PhotoUrl);
            // With two pictures on the detail specification, these arguments must pick p2.
            Assert.Equal(p2, pictures.Load(product, 2, 2).ProductPictureId);
            var one = new ProductPicture(conn);
            Assert.True(one.Load(p1), Why.Error(one));
            Assert.Equal("s.png", one.FileName);

            Assert.True(pictures.DeleteBatch(p1 + "," + p2 + "," + p3), Why.Error(pictures));
            // Once all three pictures are deleted, List returns null rather than an empty list.
            Assert.Null(pictures.List(product));
        }

        [Fact]
        public void AdvertsAreListedInTheirOrder()
        {
            var ads = new Ad(conn);
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            Assert.True(ads.Add(second, "ad2.jpg", 2, "午市特价", 1, root), Why.Error(ads));
            Assert.True(ads.Add(first, "ad1.jpg", 1, "新品上市", 3, root), Why.Error(ads));
            // The third Add argument orders the list, so 1 comes before 2; after Update gives the
            // second advert 0, it comes first when sorted by orderno ascending.
            Assert.Equal(new[] { first, second }, ads.Query(root, "", "", "", 10, 1).Select(x => x.AdId).ToArray());
            Assert.True(ads.Update(second, "ad2b.jpg", 0, "晚市特价", 1, root), Why.Error(ads));
            Assert.Equal(second, ads.Query(root, "", "orderno", "asc", 10, 1).First().AdId);
            Assert.True(ads.DeleteBatch(first + "," + second), Why.Error(ads));
            // Unlike picture List, Query returns an empty list once both adverts are deleted.
            Assert.Empty(ads.Query(root, "", "", "", 10, 1));
        }
    }
}
