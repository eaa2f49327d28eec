/*
 * Keeps the current admin page's state in the ASP.NET session: page size, the module and function
 * IDs and names, and the open left-menu group. SetPageState maps a page URL to its module item and
 * copies that item's IDs and names into the session, and the getters read them back. Each
 * session-backed getter returns a default when its key is missing, and every access needs
 * HttpContext.Current with a session. The four EffCode values are plain static properties, so they
 * are shared across all requests in the application domain rather than stored per session.
 */
using System;
using System.Web;
using CmsManageFramework;

/// <summary>
///PageState 的摘要说明
/// </summary>
public static class PageState
{
    public static void SetPageState(string pageurl)
    {
        // Keeps only the text after the last slash, so "/admin/user/list.aspx" becomes
        // "list.aspx"; anything after the file name, such as a query string, is left in place.
        if (pageurl.IndexOf('/') >= 0)
            pageurl = pageurl.Substring(pageurl.LastIndexOf('/') + 1);

        ModuleItem item = new ModuleItem {ConnectString = SiteConfig.ConnectString };
        // When no item matches the page, nothing is written and the session keeps the previous
        // page's values.
        if (item.LoadByPageUrl(pageurl))
        {
            // This writes the CurrentModuleId key, not the separate ModuleID key below, which this
            // method leaves unchanged.
            CurrentModuleId =item.ModuleID.ToString();
            ModuleItemName = item.Name;
            ModuleName = item.Module.Name;
            CurrentModuleItemId = item.ModuleItemID.ToString();
        }
    }
    /// <summary>
    /// 每页记录数
    /// </summary>
    public static int PageSize
    {
        get
        {
            // Defaults to 15 rows per page; the setter stores an int, so the later int.Parse reads
            // back the same number.
            if (HttpContext.Current.Session["PageSize"] == null)
                return 15;
            return int.Parse(HttpContext.Current.Session["PageSize"].ToString());
        }
        set { HttpContext.Current.Session["PageSize"] = value; }
    }
    /// <summary>
    /// 当前页模块编号
    /// </summary>
    public static string CurrentModuleId
    {
        get
        {
            if (HttpContext.Current.Session["CurrentModuleId"] == null)
                return System.Guid.Empty.ToString();
            return HttpContext.Current.Session["CurrentModuleId"].ToString();
        }
        set { HttpContext.Current.Session["CurrentModuleId"] = value; }
    }
    /// <summary>
    /// 当前页功能编号
    /// </summary>
    public static string CurrentModuleItemId
    {
        get
        {
            if (HttpContext.Current.Session["CurrentModuleItemId"] == null)
                return System.Guid.Empty.ToString();
            return HttpContext.Current.Session["CurrentModuleItemId"].ToString();
        }
        set { HttpContext.Current.Session["CurrentModuleItemId"] = value; }
    }
    /// <summary>
    /// 左侧菜单打开的菜单大类索引
    /// </summary>
    public static int ModuleIndex
    {
        get
        {
            // -1 means no menu group is open yet.
            if (HttpContext.Current.Session["ModuleIndex"] == null)
                return -1;
            return int.Parse(HttpContext.Current.Session["ModuleIndex"].ToString());
        }
        set { HttpContext.Current.Session["ModuleIndex"] = value; }
    }
    /// <summary>
    /// 当前功能的大类编号
    /// </summary>
    public static string ModuleID
    {
        get
        {
            if (HttpContext.Current.Session["ModuleID"] == null)
                return "";
            return HttpContext.Current.Session["ModuleID"].ToString();
        }
        set { HttpContext.Current.Session["ModuleID"] = value; }
    }
    /// <summary>
    /// 当前功能的大类名称
    /// </summary>
    public static string ModuleName
    {
        get
        {
            if (HttpContext.Current.Session["ModuleName"] == null)
                return "";
            return HttpContext.Current.Session["ModuleName"].ToString();
        }
        set { HttpContext.Current.Session["ModuleName"] = value; }
    }
    /// <summary>
    /// 当前功能名称
    /// </summary>
    public static string ModuleItemName
    {
        get
        {
            if (HttpContext.Current.Session["ModuleItemName"] == null)
                return "";
            return HttpContext.Current.Session["ModuleItemName"].ToString();
        }
        set { HttpContext.Current.Session["ModuleItemName"] = value; }
    }

    /// <summary>
    /// 添加权限值
    /// </summary>
    public static int EffCodeAdd { get; set; }
    /// <summary>
    /// 删除权限值
    /// </summary>
    public static int EffCodeDel { get; set; }
    /// <summary>
    /// 编辑权限值
    /// </summary>
    public static int EffCodeEdit { get; set; }
    /// <summary>
    /// 导出权限值
    /// </summary>
    public static int EffCodeOut { get; set; }

}
