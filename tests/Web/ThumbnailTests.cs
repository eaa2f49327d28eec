/*
 * Crops pictures through the thumbnail page and reads the saved files to check the result. A PNG
 * from the repository and a text file are placed in the site's UserFiles folder. Query parameters
 * give the source path, the file-name prefix and the thumbnail width and height, and the X, Y, W
 * and H fields give the crop rectangle.
 */
using System.IO;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>Manage/ThumbnailPage.aspx over HTTP: a crop of a picture saved as a thumbnail beside it.</summary>
    [Collection("WebSite")]
    public class ThumbnailTests
    {
        readonly WebSite site;
        public ThumbnailTests(WebSite site) { this.site = site; }

        [Fact]
        public void CropSavesTheThumbnailBesideThePictureAndOnlyPicturesAreShown()
        {
            string folder = Path.Combine(site.SiteFolder, "UserFiles");
            // Overwrite is true, so a file left by an earlier run does not make the copy fail.
            File.Copy(Path.Combine(TestSqlServer.RepositoryRoot, "005_melvaTorManagementWeb/src/InitData/images/menu.png"), Path.Combine(folder, "crop.png"), true);
            File.WriteAllText(Path.Combine(folder, "crop.txt"), "not a picture");
            var browser = site.NewBrowser();

            var page = browser.Get("Manage/ThumbnailPage.aspx?s=/UserFiles/crop.png&p=T_&w=8&h=6");
            Assert.Contains("$('#imageCrop #imgCropSource').attr('src','/UserFiles/crop.png');", page.Html);
            Assert.Equal("8", page.Value("ThumbnailWidth"));
            page.Set("X", "0").Set("Y", "0").Set("W", "600").Set("H", "450").Click("cmdCropIt");
            byte[] thumbnail = File.ReadAllBytes(Path.Combine(folder, "T_crop.png"));
            // IHDR stores each size as four big-endian bytes, so only the low byte is read, which
            // holds for sizes below 256 such as 8 and 6.
            Assert.Equal(8, thumbnail[19]);   // PNG width and height (IHDR)
            Assert.Equal(6, thumbnail[23]);

            // A prefix containing a slash must not make a subfolder a appear beside the picture.
            page = browser.Get("Manage/ThumbnailPage.aspx?s=/UserFiles/crop.png&p=a/b&w=8&h=6");
            page.Set("X", "0").Set("Y", "0").Set("W", "600").Set("H", "450").Click("cmdCropIt");
            Assert.False(Directory.Exists(Path.Combine(folder, "a")));

            // A JPEG without a resolution in its header (as libgdiplus writes it) is cropped too.
            using (var jpeg = new System.Drawing.Bitmap(600, 450))
                jpeg.Save(Path.Combine(folder, "crop.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            browser.Get("Manage/ThumbnailPage.aspx?s=/UserFiles/crop.jpg&p=T_&w=8&h=6").Set("X", "0").Set("Y", "0").Set("W", "600").Set("H", "450").Click("cmdCropIt");
            Assert.True(File.Exists(Path.Combine(folder, "T_crop.jpg")));

            // For the text file, the page offers no crop button.
            Assert.DoesNotContain("cmdCropIt", browser.Get("Manage/ThumbnailPage.aspx?s=/UserFiles/crop.txt&p=T_&w=8&h=6").Html);
        }
    }
}
