/*
 * Lets a user crop an image into a thumbnail of a fixed size. On first load the page checks the
 * image named by query value s, stores the size from w and h in hidden fields, and registers a
 * script that shows the image in the crop area. On postback the crop button reads the rectangle
 * from the X, Y, W and H fields, CropImage scales and renders it, and the result is saved beside
 * the source with query value p prepended to its name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Manage
{
    public class ThumbnailPage : System.Web.UI.Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button cmdCropIt;
        protected global::System.Web.UI.WebControls.HiddenField X;
        protected global::System.Web.UI.WebControls.HiddenField Y;
        protected global::System.Web.UI.WebControls.HiddenField W;
        protected global::System.Web.UI.WebControls.HiddenField H;
        protected global::System.Web.UI.WebControls.HiddenField ThumbnailWidth;
        protected global::System.Web.UI.WebControls.HiddenField ThumbnailHeight;
        protected global::System.Web.UI.WebControls.HiddenField PhotoID;

        public string FileName
        {
            get
            {
                return Request.QueryString["s"];
            }
        }

        public string Prefix
        {
            get
            {
                return Request.QueryString["p"];
            }
        }

        /// <summary>
        /// This is parsed anew on every read, and Int16.Parse throws if w is missing, non-numeric
        /// or outside the Int16 range.
        /// </summary>
        public Int16 ThumbWidth
        {
            get
            {
                return Int16.Parse(Request.QueryString["w"]);
            }
        }

        public Int16 ThumbHeight
        {
            get
            {
                return Int16.Parse(Request.QueryString["h"]);
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string SourceFile = Server.MapPath(Request.QueryString["s"]);
                // Only jpg, jpeg, png and gif files, compared in lower case, get the crop script;
                // any other extension stops the response before the page renders.
                if (Path.GetExtension(SourceFile).ToLower() == ".jpg" || Path.GetExtension(SourceFile).ToLower() == ".png"
                    || Path.GetExtension(SourceFile).ToLower() == ".gif" || Path.GetExtension(SourceFile).ToLower() == ".jpeg")
                {
                    ThumbnailWidth.Value = Int16.Parse(Request.QueryString["w"]).ToString();
                    ThumbnailHeight.Value = Int16.Parse(Request.QueryString["h"]).ToString();
                    StringBuilder strScriptCrop = new StringBuilder();
                    // The path is escaped for use inside the single-quoted JavaScript string.
                    strScriptCrop.AppendLine(string.Format("$('#imageCrop #imgCropSource').attr('src','{0}');", HttpUtility.JavaScriptStringEncode(FileName)));
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "init", strScriptCrop.ToString(), true);
                }
                else
                {
                    Response.End();
                }
            }
        }

        protected void cmdCropIt_Click(object sender, EventArgs e)
        {
            // A prefix containing characters not allowed in file names aborts the crop; a null
            // prefix passes and formats as empty, so the output path equals the source file's.
            if (Prefix != null && Prefix.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return;
            }

            int width = Convert.ToInt32(W.Value);
            int height = Convert.ToInt32(H.Value);
            int x = Convert.ToInt32(X.Value);
            int y = Convert.ToInt32(Y.Value);

            // The checked casts below throw OverflowException when the stored thumbnail size lies
            // outside the Int16 range.
            int ThumbnailWidth1 = Convert.ToInt32(ThumbnailWidth.Value);
            int ThumbnailHeight1 = Convert.ToInt32(ThumbnailHeight.Value);

            //Crop image
            byte[] CroppedImage = CropImage(FileName, width, height, x, y, checked((Int16)ThumbnailWidth1), checked((Int16)ThumbnailHeight1));
            // The stream wraps the cropped bytes; after they are written again, the position is
            // reset to 0 so Image.FromStream decodes from the start.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(CroppedImage, 0, CroppedImage.Length);
            memoryStream.Write(CroppedImage, 0, CroppedImage.Length);
            memoryStream.Position = 0;



            using (System.Drawing.Image imgPhotoCrop = System.Drawing.Image.FromStream(memoryStream, true))
            {
                //Save to hard disk, 这儿用到 Prefix， 代表缩略图的前缀
                string GInfo = Server.MapPath(FileName);
                string TmpFile = Path.Combine(Path.GetDirectoryName(GInfo), string.Format("{0}{1}", Prefix, Path.GetFileName(GInfo)));
                // The crop is saved in its decoded raw format, which follows the source image's
                // format used in CropImage.
                imgPhotoCrop.Save(TmpFile, imgPhotoCrop.RawFormat);
            }

            if (memoryStream != null)
                memoryStream.Dispose();
        }




        /// <summary>
        /// Returns the encoded crop, or null when any step throws, such as a missing or unreadable
        /// source file.
        /// </summary>
        private byte[] CropImage(string imageFileName, int W, int H, int X, int Y, Int16 Width, Int16 Height)
        {
            try
            {
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(Server.MapPath(imageFileName)))
                {
                    // Crop coordinates are measured against a 600-pixel-wide view of the image:
                    // for a source 1800 pixels wide the ratio is 3, so W=100 and X=50 become w=300
                    // and x=150 source pixels.
                    double ratio = (int)image.Width / 600.0;

                    int w = ((int)Math.Round(Math.Round(ratio * (double)W)));
                    int h = ((int)Math.Round(Math.Round(ratio * (double)H)));
                    int x = ((int)Math.Round(Math.Round(ratio * (double)X)));
                    int y = ((int)Math.Round(Math.Round(ratio * (double)Y)));


                    //Create new image with specified size and format
                    using (Bitmap bmp = new Bitmap(Width, Height, (image.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : image.PixelFormat))
                    {
                        // Indexed formats were replaced by 32bpp ARGB above because
                        // Graphics.FromImage cannot draw on indexed bitmaps; the source DPI is
                        // copied only when both values are positive.
                        if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
                            bmp.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                        using (Graphics graphic = Graphics.FromImage(bmp))
                        {
                            //Quality settings
                            graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                            graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                            Rectangle ret = new Rectangle(0, 0, Width, Height);


                            // The source rectangle x, y, w, h is scaled to fill the whole Width by
                            // Height bitmap, so a crop with a different aspect ratio is stretched.
                            graphic.DrawImage(image, ret, x, y, w, h, GraphicsUnit.Pixel);

                            // Save the new image to a memory stream
                            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                            {
                                bmp.Save(ms, image.RawFormat);
                                return ms.GetBuffer();
                            }
                        }
                    }
                }

            }
            catch 
            {
                return null;
            }
        }
    }
}
