/*
 * Provides stateless helpers for an ASP.NET site: hashing, counting and trimming strings, random
 * and timestamp strings, request address and URL lookups, and an image upload pipeline.
 * ImageFileUpload draws on most of the others: GetRandomString names a temporary file, GetAppPath
 * and CreateDirectory prepare folders, CreateThumbnail writes two resized copies, and
 * FormatDateTime2FileNameString forms the final name. Methods that read HttpContext.Current work
 * only while a request is being handled. The class keeps no fields, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Collections;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Linq;
using System.Text.RegularExpressions;

public static class MFunction
{
    /// <summary>
    /// 对字符进行MD5加密
    /// </summary>
    /// <param name="input">用于MD5加密的字符串</param>
    /// <returns>返回经过MD5加密后的结果</returns>
    public static string MD5(string input)
    {
        // Hashes the UTF-8 bytes of input, so non-ASCII text hashes by its UTF-8 encoding.
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] buf = System.Text.Encoding.UTF8.GetBytes(input);
        buf = md5.ComputeHash(buf);
        // Clear releases the hasher once the 16-byte digest has been taken.
        md5.Clear();
        string ret = "";
        // Each byte becomes two lowercase hex digits, e.g. 0x0A becomes "0a", so the 16 digest
        // bytes give 32 characters.
        for (int i = 0; i < buf.Length; i++)
            ret += Convert.ToString(buf[i], 16).PadLeft(2, '0');
        return ret.PadLeft(32, '0');
    }
    /// <summary>
    /// 获取字符串中出现子字符串的次数
    /// </summary>
    /// <param name="largestr">源字符串</param>
    /// <param name="str">子字符串</param>
    /// <returns>返回源字符串出现子字符串的次数</returns>
    public static int GetAppearTimes(string largestr,string str)
    {
        int i = 0;
        // Counts non-overlapping matches by cutting the string just past each match, e.g. "aaaa"
        // with "aa" leaves "aa", then "", giving 2.
        while (largestr.IndexOf(str) >= 0)
        {
            largestr = largestr.Substring(largestr.IndexOf(str) + str.Length);
            i = i + 1;
        }
        return i;
    }

    /// <summary>
    /// 随机字符串使用的字符类型
    /// </summary>
    public enum RandomStringTypes : byte
    {
        /// <summary>
        /// Number is 0 and each later member is one higher; GetRandomString maps each member to its
        /// own pool of characters.
        /// </summary>
        Number = 0,
        NumberLCase,
        NumberUCase,
        NumberLCaseUCase,

        LCase,
        UCase,
        LCaseUCase
    }

    /// <summary>
    /// 产生随机字符串
    /// </summary>
    /// <param name="iLength">字符串长度</param>
    /// <param name="stringType">字符串使用的字符类型</param>
    /// <returns>返回需要产生的字符串</returns>
    public static string GetRandomString(Int16 iLength, RandomStringTypes stringType)
    {

        string charString = string.Empty;
        Random r = new Random();
        StringBuilder sb = new StringBuilder();
        Int16 i;

        // Picks the character pool; the pools grow from 10 digits to 62 letters and digits.
        switch (stringType)
        {
            case RandomStringTypes.LCase:
                charString = "abcdefghijklmnopqrstuvwxyz";
                break;
            case RandomStringTypes.UCase:
                charString = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                break;
            case RandomStringTypes.LCaseUCase:
                charString = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
                break;
            case RandomStringTypes.Number:
                charString = "0123456789";
                break;
            case RandomStringTypes.NumberLCase:
                charString = "0123456789abcdefghijklmnopqrstuvwxyz";
                break;
            case RandomStringTypes.NumberUCase:
                charString = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                break;
            case RandomStringTypes.NumberLCaseUCase:
                charString = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
                break;

        }

        // Runs iLength times, so zero or a negative length gives an empty string; Next(0, Length)
        // excludes its upper bound, so the index stays within the pool.
        for (i = 1; i <= iLength; i++)
            sb.Append(charString.Substring(r.Next(0, charString.Length), 1));

        return sb.ToString();
    }
    /// <summary>
    /// 创建目录
    /// </summary>
    /// <param name="strPath">目录路径</param>
    private static void CreateDirectory(String strPath)
    {
        // Skips an empty path and a folder that already exists, so repeated calls are harmless.
        if (strPath != "" && !System.IO.Directory.Exists(strPath))
            System.IO.Directory.CreateDirectory(strPath);
    }
    /// <summary>
    /// 获取应用程序路径
    /// </summary>
    /// <returns>返回产生的路径</returns>
    public static string GetAppPath()
    {
        // ApplicationPath is "/" at the site root and "/app" in a virtual directory; appending "/"
        // and collapsing "//" gives "/" or "/app/", ending in one slash.
        return (HttpContext.Current.Request.ApplicationPath + "/").Replace("//", "/");
    }
    /// <summary>
    /// 指定长度将当前数字转换成字符串
    /// </summary>
    /// <param name="intNumber">需要转换的数字</param>
    /// <param name="intLength">指定长度</param>
    /// <returns>返回转换后的字符串</returns>
    public static string FormatNumber2String(Int64 intNumber, Int16 intLength)
    {
        string FormatNumber2StringRet = null;
        FormatNumber2StringRet = intNumber.ToString();
        // Pads with leading zeros until intLength is reached and never truncates, e.g. (7, 2)
        // gives "07" and (123, 2) gives "123".
        while (FormatNumber2StringRet.Length < intLength)
            FormatNumber2StringRet = "0" + FormatNumber2StringRet;
        return FormatNumber2StringRet;
    }
    /// <summary>
    /// 将当前时间转换为yyyyMMddHHmmss字符串
    /// </summary>
    /// <returns>返回转换后的时间</returns>
    public static string FormatDateTime2FileNameString()
    {
        string FormatDateTime2FileNameStringRet = null;
        System.DateTime dtTest = System.DateTime.Now;
        // Builds a 14-digit local-time stamp: a 4-digit year and five 2-digit fields; it changes
        // only once per second, so ImageFileUpload adds random digits to keep names apart.
        FormatDateTime2FileNameStringRet = FormatNumber2String(dtTest.Year, 4) + FormatNumber2String(dtTest.Month, 2) + FormatNumber2String(dtTest.Day, 2) + FormatNumber2String(dtTest.Hour, 2) + FormatNumber2String(dtTest.Minute, 2) + FormatNumber2String(dtTest.Second, 2);
        return FormatDateTime2FileNameStringRet;
    }

    /// <summary>
    /// 指定大小产生原始图像的等比例图像
    /// </summary>
    /// <param name="source">原始图像</param>
    /// <param name="thumbWi">宽度</param>
    /// <param name="thumbHi">高度</param>
    /// <param name="maintainAspect">是否按等比例来裁切图像</param>
    /// <returns>返回产生的等比例缩略图像</returns>
    public static Bitmap CreateThumbnail(Bitmap source, int thumbWi, int thumbHi, bool maintainAspect)
    {
        // When the source is smaller than the box in both dimensions, the same Bitmap object is
        // returned instead of a new one.
        if (source.Width < thumbWi && source.Height < thumbHi)
            return source;
        Bitmap thumbnailBitmap = null;
        try
        {
            int thumbnailWidth = 0;
            int thumbnailHeight = 0;

            thumbnailWidth = thumbWi;
            thumbnailHeight = thumbHi;

            // maintain the aspect ratio of the thumbnail as per the original picture?
            if (maintainAspect)
            {
                // Landscape images fix the width and scale the height, e.g. 800x600 into 200x200
                // gives 200x150; portrait or square images fix the height; decimal avoids integer
                // division and the cast truncates.
                if (source.Width > source.Height)
                {
                    thumbnailWidth = thumbWi;
                    thumbnailHeight = (int)(source.Height * ((decimal)thumbWi / source.Width));
                }
                else
                {
                    thumbnailHeight = thumbHi;
                    thumbnailWidth = (int)(source.Width * ((decimal)thumbHi / source.Height));
                }
            }
          
            // Create the bitmap
            thumbnailBitmap = new Bitmap(thumbnailWidth, thumbnailHeight);

            // Create the Graphics instance
            using (Graphics g = Graphics.FromImage(thumbnailBitmap))
            {
                // Maintains a high quality thumbnail when scalling  down
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                // Fill in the entire bitmap with a white background
                g.FillRectangle(Brushes.White, 0, 0, thumbnailWidth, thumbnailHeight);

                // Draw the image within the area specified using the specifed quality
                g.DrawImage(source, 0, 0, thumbnailWidth, thumbnailHeight);
            }
        }
        catch
        {
            // Any failure, such as a zero size that the Bitmap constructor rejects, makes the
            // method return null.
            thumbnailBitmap = null;
        }
        // Return the bitmap
        return thumbnailBitmap;
    }
    /// <summary>
    /// 指定宽度和大小产生上传图像并生成其大小图像和缩略图
    /// </summary>
    /// <param name="FileUpload">上传文件控件</param>
    /// <param name="FileSavePath">上传文件保存路径</param>
    /// <param name="FileSize">上传文件最大限制</param>
    /// <param name="FileExt">上传文件允许的格式</param>
    /// <param name="intWidth">原图最大宽度</param>
    /// <param name="intHeight">原图最大高度</param>
    /// <param name="intSmallImgWidth">缩略图最大宽度</param>
    /// <param name="intSmallImgHeight">缩略图最大高度</param>
    /// <returns>返回上传后的图像文件名</returns>
    public static string ImageFileUpload(System.Web.UI.HtmlControls.HtmlInputFile FileUpload, string FileSavePath, int FileSize, string[] FileExt, int intWidth, int intHeight, int intSmallImgWidth, int intSmallImgHeight)
    {
        string FileName;
        string UpLoadImageRet;
        System.Int32 filesize;
        string extension;
        string strRand;
        string dir;
        bool blnResult = false;
        int intExtLoop;

        System.Drawing.Image img;
        System.Drawing.Image smallimg;
        System.Drawing.Image middleimg;

        int intimgWidth = 0;
        int intimgHeight = 0;
        int intSmalimgWidth = 0;
        int intSmalimgHeight = 0;

        try
        {
            // An empty upload returns "" before any folder is created.
            filesize = FileUpload.PostedFile.ContentLength;
            if (filesize == 0)
            {
                UpLoadImageRet = "";
                return UpLoadImageRet;
            }
            FileName = FileUpload.PostedFile.FileName;
            // Takes the extension without its dot in lowercase; a name with no extension makes
            // Substring(1) throw, which the catch below rethrows.
            extension = Path.GetExtension(FileName).Substring(1).ToLower();
            strRand = GetRandomString(6, RandomStringTypes.Number);
            // Creates both the target folder and the Pictures/Temp working folder under the
            // application path.
            CreateDirectory(HttpContext.Current.Server.MapPath(FileSavePath));
            dir = GetAppPath() + "Pictures/Temp";
            CreateDirectory(HttpContext.Current.Server.MapPath(dir));
            // An oversized file returns "" rather than throwing, unlike a disallowed extension.
            if (filesize > FileSize)
            {
                UpLoadImageRet = "";
                return UpLoadImageRet;
            }
            // Compares case-insensitively against every allowed extension and stops at the first
            // match.
            for (intExtLoop = 0; intExtLoop <= FileExt.Length - 1; intExtLoop++)
            {
                if (extension == FileExt[intExtLoop].ToLower())
                {
                    blnResult = true;
                    break;
                }
            }
            if (!blnResult)
            {
                throw new Exception("不支持的文件格式!只能上传jpeg,jpg,gif格式");
            }
            // Saves the upload under a temporary name made of the six random digits and the
            // extension.
            FileUpload.PostedFile.SaveAs(HttpContext.Current.Server.MapPath(dir) + strRand + "." + extension);
            img = System.Drawing.Image.FromFile(HttpContext.Current.Server.MapPath(dir) + strRand + "." + extension);
            // Sizes the main "m" copy: with both limits set, the longer side is fixed and the
            // other scaled, e.g. 1200x900 with 800x600 gives 800x600; one limit of zero constrains
            // only the other side; otherwise the original size is kept.
            if (intWidth > 0 && intHeight > 0)
            {
                if (img.Width > intWidth || img.Height > intHeight)
                {
                    if (img.Width > img.Height)
                    {
                        intimgWidth = intWidth;
                        intimgHeight = (int)(img.Height * ((float)intWidth / (float)img.Width));
                    }
                    else
                    {
                        intimgHeight = intHeight;
                        intimgWidth = (int)(img.Width * ((float)intHeight / (float)img.Height));
                    }
                }
                else
                {
                    intimgWidth = img.Width;
                    intimgHeight = img.Height;
                }
            }
            else if (intWidth > 0 && intHeight == 0)
            {
                if (img.Width > intWidth)
                {
                    intimgWidth = intWidth;
                    intimgHeight = (int)(img.Height * ((float)intWidth / (float)img.Width));
                }
                else
                {
                    intimgWidth = img.Width;
                    intimgHeight = img.Height;
                }
            }
            else if (intWidth == 0 && intHeight > 0)
            {
                if (img.Height > intHeight)
                {
                    intimgHeight = intHeight;
                    intimgWidth = (int)(img.Width * ((float)intHeight / (float)img.Height));
                }
                else
                {
                    intimgWidth = img.Width;
                    intimgHeight = img.Height;
                }
            }
            else
            {
                intimgWidth = img.Width;
                intimgHeight = img.Height;
            }


            //小图片
            if (intSmallImgWidth > 0 && intSmallImgHeight > 0)
            {
                // Applies the same rules with the small limits for the "s" copy, e.g. 1200x900
                // with 160x120 gives 160x120.
                if (img.Width > intSmallImgWidth || img.Height > intSmallImgHeight)
                {
                    if (img.Width > img.Height)
                    {
                        intSmalimgWidth = intSmallImgWidth;
                        intSmalimgHeight = (int)(img.Height * ((float)intSmallImgWidth / (float)img.Width));
                    }
                    else
                    {
                        intSmalimgHeight = intSmallImgHeight;
                        intSmalimgWidth = (int)(img.Width * ((float)intSmallImgHeight / (float)img.Height));
                    }
                }
                else
                {
                    intSmalimgWidth = img.Width;
                    intSmalimgHeight = img.Height;
                }
            }
            else if (intSmallImgWidth > 0 && intSmallImgHeight == 0)
            {
                if (img.Width > intSmallImgWidth)
                {
                    intSmalimgWidth = intSmallImgWidth;
                    intSmalimgHeight = (int)(img.Height * ((float)intSmallImgWidth / (float)img.Width));
                }
                else
                {
                    intSmalimgWidth = img.Width;
                    intSmalimgHeight = img.Height;
                }
            }
            else if (intSmallImgWidth == 0 && intSmallImgHeight > 0)
            {
                if (img.Height > intSmallImgHeight)
                {
                    intSmalimgHeight = intSmallImgHeight;
                    intSmalimgWidth = (int)(img.Width * ((float)intSmallImgHeight / (float)img.Height));
                }
                else
                {
                    intSmalimgWidth = img.Width;
                    intSmalimgHeight = img.Height;
                }
            }
            else
            {
                intSmalimgWidth = img.Width;
                intSmalimgHeight = img.Height;
            }

            //原图
            UpLoadImageRet = FormatDateTime2FileNameString() + strRand + "." + extension;

            // maintainAspect is false because the sizes computed above already keep the aspect
            // ratio.
            smallimg = CreateThumbnail((Bitmap)img, intSmalimgWidth, intSmalimgHeight, false);
            // The small copy goes into the temporary folder with an "s" prefix; the middle copy
            // below uses "m".
            smallimg.Save(HttpContext.Current.Server.MapPath(dir) + "s" + strRand + "." + extension);
            smallimg.Dispose();

            middleimg = CreateThumbnail((Bitmap)img, intimgWidth, intimgHeight, false);
            // Only the middle copy is checked for null, a failed resize.
            if (middleimg != null)
            {
                middleimg.Save(HttpContext.Current.Server.MapPath(dir) + "m" + strRand + "." + extension);
                middleimg.Dispose();
            }

            // Image.FromFile keeps the file locked until disposed, so disposal must come before
            // File.Move moves the temporary original.
            img.Dispose();
            // The final name is timestamp plus random digits plus extension; the "s" and "m"
            // copies take the same name with their prefix, and only the bare name is returned.
            File.Move(HttpContext.Current.Server.MapPath(dir) + strRand + "." + extension, HttpContext.Current.Server.MapPath(FileSavePath) + UpLoadImageRet);
            File.Move(HttpContext.Current.Server.MapPath(dir) + "s" + strRand + "." + extension, HttpContext.Current.Server.MapPath(FileSavePath) + "s" + UpLoadImageRet);
            File.Move(HttpContext.Current.Server.MapPath(dir) + "m" + strRand + "." + extension, HttpContext.Current.Server.MapPath(FileSavePath) + "m" + UpLoadImageRet);
            return UpLoadImageRet;
        }
        catch (Exception exp)
        {
            // Callers receive a plain Exception that carries only the original message.
            throw new Exception(exp.Message);
        }
    }
    /// <summary>
    /// 截取指定长度的中英文字符
    /// </summary>
    /// <param name="s">需要截取的字符串</param>
    /// <param name="l">需要截取的长度</param>
    /// <returns>返回截取后的结果</returns>
    public static string getStr(string s, int l)
    {

        string tmp = s;
        //如果字符串长度等于或小于最大长度
        if (Regex.Replace(tmp, "[一-龥]", "zz", RegexOptions.IgnoreCase).Length <= l)
        {
            return tmp;
        }

        //循环石字符串，自后向前依次截掉一个字符
        for (int i = tmp.Length; i >= 0; i--)
        {
            tmp = tmp.Substring(0, i);
            //已经截到合适长度
            if (Regex.Replace(tmp, "[一-龥]", "zz", RegexOptions.IgnoreCase).Length <= l - 3)
            {
                //此处多截掉了一个字符且不一定是汉字，用符号代替掉
                tmp += "...";
                return tmp;
            }
        }

        // Reached only when l is below 3, since the empty string at i = 0 measures 0.
        return "";

    }
    /// <summary>
    /// 获取当前IP地址
    /// </summary>
    /// <returns>返回当前IP地址</returns>
    public static string GetClientIP()
    {
        // Uses the X-Forwarded-For header first, then REMOTE_ADDR, then UserHostAddress; the
        // header may hold several comma-separated addresses and is returned unchanged.
        string ip = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
        if (ip == null || ip == string.Empty)
        {
            ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
        }
        if (ip == null || ip == string.Empty)
        {
            ip = HttpContext.Current.Request.UserHostAddress;
        }
        return ip;
    }
    /// <summary>
    /// 获取缩略图绝对地址
    /// </summary>
    /// <param name="PathUrl">路径</param>
    /// <param name="PictureStr">图片地址</param>
    /// <returns>返回缩略图绝对地址</returns>
    public static string GetThumbnailFileUrl(string PathUrl, string PictureStr)
    {
        // Inserts "s" just after the first "/" to reach the small copy, e.g. "photos/abc.jpg"
        // becomes "photos/sabc.jpg"; with no "/", IndexOf gives -1 and "abc.jpg" becomes
        // "sabc.jpg".
        return string.Format("{0}{1}s{2}", PathUrl, PictureStr.Substring(0, PictureStr.IndexOf('/') + 1), PictureStr.Substring(PictureStr.IndexOf('/') + 1));
    }
    //--获取图片绝对路径--
    /// <summary>
    /// 图片绝对路径
    /// </summary>
    /// <param name="PathUrl">目录绝对路径</param>
    /// <param name="PictureStr">图片相对路径</param>
    /// <returns>返回绝对路径</returns>
    public static string GetImgFileUrl(string PathUrl, string PictureStr)
    {
        // Joins the two parts as given and adds no separator between them.
        return string.Format("{0}{1}", PathUrl, PictureStr);
    }
    /// <summary>
    /// 显示最新图片
    /// </summary>
    /// <param name="sender">时间</param>
    /// <param name="before">用以判断的时间</param>
    /// <returns>返回当前图片地址</returns>
    public static string DisplayNewImg(System.DateTime sender, int before)
    {
        // Builds the img tag from the NewImageUrl setting, with "~/" replaced by the site root
        // URL.
        string NewUrl = string.Format("<img src=\"{0}\" alt=\"\" />", SiteConfig.AppSetting("NewImageUrl").Replace("~/", GetWebSiteRootUrl()));
        // Shows the tag while sender plus before days is today or later; with before = 3, a date
        // three days back is still shown and one four days back is not.
        if (sender.AddDays(before) < System.DateTime.Today)
        {
            return string.Empty;
        }
        else
        {
            return NewUrl;
        }
    }
    /// <summary>
    /// 获取网站根地址
    /// </summary>
    /// <returns>返回根地址</returns>
    public static string GetWebSiteRootUrl()
    {
        // Takes the request URL without its query and removes the app-relative page path, e.g.
        // path "/app/admin/list.aspx" with "~/admin/list.aspx" leaves the URL ending in "/app/".
        return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Path).Replace(HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.Replace("~/", string.Empty), string.Empty);
    }
    /// <summary>
    /// 获取子菜单地址
    /// </summary>
    /// <param name="menuid">父菜单</param>
    /// <param name="pageId">子菜单</param>
    /// <param name="xmlFilePath">xml路径</param>
    /// <returns>返回子菜单地址</returns>
    public static string LoadSubMenu(string menuid, string pageId, string xmlFilePath)
    {
        string url = "";        
        try
        {
            string xmlPath = xmlFilePath;
            // Matches menu ids lowercased against menuid as given, so menuid must already be
            // lowercase to match.
            IEnumerable<XElement> quer = from c in XElement.Load(xmlPath).Elements("menu") where c.Attribute("id").Value.ToLower() == menuid.ToString() select c;
            // Takes the first submenu whose id occurs anywhere in the lowercased pageId, so id
            // "list" also matches "userlist".
            foreach (XElement e in quer.Elements("submenu"))
            {
                if (pageId.ToLower().IndexOf(e.Attribute("id").Value.ToString().ToLower()) >= 0)
                {
                    url = e.Attribute("url").Value.ToString();
                    break;
                }                                
            }
        }
        catch
        {
           
        }
        // A missing file, menu or attribute ends in the empty catch, and "" is returned.
        return url;
    }
}
