/*
 * Typed static accessors over the current HTTP session for the logged-in admin's id, login name,
 * display name, language, and two department identifiers. Every getter and setter goes through
 * HttpContext.Current.Session, so they only work during a request that has session state. Missing
 * values read back as Guid.Empty, 0 or an empty string instead of null.
 */
using System;
using System.Web;


/// <summary>
///UserState 的摘要说明
/// </summary>
public static class UserState
{
    /// <summary>
    /// 管理员编号
    /// </summary>
    public static Guid AdminID
    {
        get
        {
            // The stored object is turned into text and parsed, so either a Guid or its string
            // form reads back. Any other text throws FormatException.
            if (HttpContext.Current.Session["adminid"] == null)
                return Guid.Empty;
            else
                return new Guid(HttpContext.Current.Session["adminid"].ToString());
        }
        set { HttpContext.Current.Session["adminid"] = value; }
    }
    /// <summary>
    /// 管理员登录名
    /// </summary>
    public static string LoginID
    {
        // Adding "" turns a missing key into an empty string rather than null.
        get { return HttpContext.Current.Session["loginid"] + ""; }
        set { HttpContext.Current.Session["loginid"] = value; }
    }
    /// <summary>
    /// 管理员名称
    /// </summary>
    public static string AdminName
    {
        get { return HttpContext.Current.Session["adminname"] + ""; }
        set { HttpContext.Current.Session["adminname"] = value; }
    }
    /// <summary>
    /// 语言编号
    /// </summary>
    public static string LanguageID
    {
        get { return HttpContext.Current.Session["LanguageID"] + ""; }
        set { HttpContext.Current.Session["LanguageID"] = value; }
    }
    /// <summary>
    /// 客户编号
    /// </summary>
    public static Guid DepartmentID
    {
        get
        {
            // SeasonDishInit uses this value for its records and upload folder, so a missing key
            // gives them Guid.Empty.
            if (HttpContext.Current.Session["DepartmentID"] == null)
                return Guid.Empty;
            else
                return new Guid(HttpContext.Current.Session["DepartmentID"].ToString());
        }
        set { HttpContext.Current.Session["DepartmentID"] = value; }
    }

    /// <summary>
    /// 餐厅编号
    /// </summary>
    public static int DepartID
    {
        get
        {
            // The value is parsed through its string form, so non-numeric text throws
            // FormatException.
            if (HttpContext.Current.Session["DepartID"] == null)
                return 0;
            else
                return Convert.ToInt32(HttpContext.Current.Session["DepartID"].ToString());
        }
        set { HttpContext.Current.Session["DepartID"] = value; }
    }
}
