/*
 * Serves a captcha image. Page_Load generates a five-digit code, stores it in session under
 * "CheckCode", and draws it into a GIF that is written as the whole response. GenerateCheckCode
 * must run before drawing, because the session value is what a later form post is compared with;
 * CreateCheckCodeImage(string) only renders the text it is given. AddCookies stores a value in a
 * cookie, or in session under the same name when the browser reports no cookie support.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web.SessionState;

public class Admin_ValidateCode : System.Web.UI.Page
{
    public static void AddCookies(string strCookName, string strCookValue)
    {
        if (HttpContext.Current.Request.Browser.Cookies)
        {
            HttpCookie cook = new HttpCookie(strCookName, strCookValue);
            HttpContext.Current.Response.AppendCookie(cook);
        }
        else
        {
            HttpContext.Current.Session[strCookName] = strCookValue;
        }
    }

    /// <summary>
    /// 创建随机码
    /// </summary>
    /// <returns>随机码</returns>
    private static string GenerateCheckCode()
    {        
        int number;
        char code;
        string checkCode = String.Empty;
        byte[] buffer = new byte[4];
        //随机5位数，每次都不一样
        using (RandomNumberGenerator random = RandomNumberGenerator.Create())
        {
            for (int i = 0; i < 5; i++)
            {
                random.GetBytes(buffer);
                // Four cryptographic random bytes become an int, and masking with int.MaxValue
                // clears the sign bit so the remainder is never negative. For example, bytes that
                // read as 1234567 give 1234567 % 10 = 7, which is appended as '7'.
                number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                code = (char)('0' + (char)(number % 10));
                checkCode += code.ToString();
            }
        }
        // The code stays on the server, for Cloud.aspx to compare once.
        HttpContext.Current.Session["CheckCode"] = checkCode;
        return checkCode;
    }

    public static void CreateCheckCodeImage(string checkCode)
    {
        // Null, empty or blank text produces no image and leaves the response untouched.
        if (null==checkCode || checkCode.Trim() == String.Empty)
        {
            return;
        }
        //随机生成的值创建图片Bitmap对象
        System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling((checkCode.Length * 12.0)), 22);
        //在空白的图片Bitmap对象上创建画布Graphics对象
        System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);

        try
        {
            //生成随机数的原始类
            Random random = new Random();

            //清空图片背景色
            g.Clear(System.Drawing.Color.White);

            //画图片的干扰线
            for (int i = 0; i < 25; i++)
            {
                // System.Random here only places decoration (lines and dots); the code itself
                // comes from the cryptographic generator. Coordinates range over a bitmap 12
                // pixels wide per character, so five digits give 60 × 22.
                int x1 = random.Next(image.Width);
                int x2 = random.Next(image.Width);
                int y1 = random.Next(image.Height);
                int y2 = random.Next(image.Height);

                g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Silver), x1, y1, x2, y2);
            }

            //画验证码文字
            System.Drawing.Font font = new System.Drawing.Font("Courier New", 12, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.Color.Blue, System.Drawing.Color.DarkRed, 1.2f, true);
            g.DrawString(checkCode, font, brush, 2, 2);

            //画图片的前景噪音点
            for (int i = 0; i < 100; i++)
            {
                int x = random.Next(image.Width);
                int y = random.Next(image.Height);

                // random.Next() is used as a whole ARGB value, and because it is never negative
                // the alpha byte stays within 0–127.
                image.SetPixel(x, y, System.Drawing.Color.FromArgb(random.Next()));
            }

            //画图片的边框线
            g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Silver), 0, 0, image.Width - 1, image.Height - 1);

            //保存图片数据
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);

            //输出图片流
            HttpContext.Current.Response.ClearContent();
            // Clearing the content first drops anything already buffered, so the body holds only
            // the GIF bytes.
            HttpContext.Current.Response.ContentType = "image/Gif";
            HttpContext.Current.Response.BinaryWrite(stream.ToArray());
        }
        finally
        {
            // The graphics object is released before the bitmap it draws on, even when drawing
            // fails.
            g.Dispose();
            image.Dispose();
        }
    }

    public static void CreateCheckCodeImage()
    {
        string checkCode = GenerateCheckCode();
        CreateCheckCodeImage(checkCode);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Each request makes a new code that replaces the session value, so only the latest image
        // matches.
        CreateCheckCodeImage();
    }
}
