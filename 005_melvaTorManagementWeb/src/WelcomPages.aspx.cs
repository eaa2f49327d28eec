/*
 * Lists, adds, edits and deletes welcome-page records, each with a title, content text, colours,
 * "X*Y" coordinates, a date range and one linked welcome photo. Data moves between a paged,
 * sortable list panel and an edit panel. ControlUI switches between them, ListData refills the
 * grid and LoadData/SaveData move a single record between the database and the form. State that
 * must survive postbacks lives in ViewState: the current record id (Guid.Empty meaning a new
 * record), the sort column and direction, and the delete/edit permission flags. On the first
 * request, permissions and the photo radio list are set up before the list is shown, so a later
 * edit can preselect the record's photo.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Karpach.WebControls;
using telveDor;
using E0571.Framework.Web;
using Telerik.Web.UI;
using Wuqi.Webdiyer;
using E0571.Framework.IO;
using System.Drawing;
using System.Drawing.Imaging;
namespace melvaTorManagementWeb
{
    public partial class WelcomePages : PageBase
    {
        #region ＞＞＞＞＞＞＞＞＞＞属性区
        /// <summary>
        ///  获取或设置键ＩＤ
        /// </summary>
        private Guid WelcomePageID
        {
            // The id is read back from ViewState by parsing its string form; when nothing is
            // stored it yields Guid.Empty, which SaveData treats as add mode.
            get
            {
                if (ViewState["WelcomePageID"] != null)
                    return new Guid(ViewState["WelcomePageID"].ToString());
                else
                    return Guid.Empty;
            }
            set { ViewState["WelcomePageID"] = value; }

        }

        /// <summary>
        /// 获取或设置ImgUrl
        /// </summary>
        private string PhotoImgUrl
        {
            get
            {
                // Empty string when unset; LoadImg and GetImagePath write it as a side effect of
                // their photo lookups.
                if (ViewState["PhotoImgUrl"] != null)
                {
                    return ViewState["PhotoImgUrl"].ToString();
                }
                else
                {
                    return "";
                }
            }
            set { ViewState["PhotoImgUrl"] = value; }
        }

        /// <summary>
        /// 获取 能否删除
        /// </summary>
        public bool IsCanDelete
        {
            // Convert.ToBoolean on a missing ViewState entry (null) gives false, so the right
            // reads as denied until ModuleItemRightControl has stored a value.
            get { return Convert.ToBoolean(ViewState["IsCanDelete"]); }
        }

        /// <summary>
        /// 获取 能否编辑
        /// </summary>
        public bool IsCanEdit
        {
            get { return Convert.ToBoolean(ViewState["IsCanEdit"]); }
        }
        #endregion

        #region ＞＞＞＞＞＞＞＞＞＞页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; later postbacks depend on ViewState and
            // control state for permissions, sorting, the selected record and the photo list
            // items.
            if (!IsPostBack)
            {
                //保存最后一次访问链接
                PageState.SetPageState(Request.Url.ToString());

                ModuleItemRightControl();
                GetLanguageId();
                // The photo list must be bound before any edit, because LoadData selects the
                // record's photo by looking up an existing radio item.
                BindWelcomepagePhoto(); // 加载欢迎页图片
                ControlUI(EnumPageMode.List);
            }
        }

        /// <summary>
        /// 功能权限控制：删除，编辑，保存
        /// </summary>
        private void ModuleItemRightControl()
        {
            // Both flags are reset to false first, and this method only ever enables the add and
            // save buttons, so an exception part way through leaves only the rights granted so
            // far.
            try
            {
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;


                CmsManageFramework.Privilege pvg = new CmsManageFramework.Privilege();
                pvg.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem moduleItem = new CmsManageFramework.ModuleItem();
                moduleItem.ConnectString = SiteConfig.ConnectString;
                // PageState.CurrentModuleItemId must be a Guid string; a malformed value throws
                // here and lands in the catch, which only shows the message.
                moduleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<CmsManageFramework.Privilege> pvgList = pvg.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (var item in pvgList)
                {
                    // Each privilege is ANDed with the admin's effective code and compared for
                    // exact equality; e.g. Code 2 with EffectiveCode 10 gives 2 (delete), while
                    // Code 6 with EffectiveCode 6 gives 6 and matches none of the three tests.
                    if ((item.Code & moduleItem.EffectiveCode) == 2)//删除权限
                    {
                        ViewState["IsCanDelete"] = true;
                    }
                    // The add right also enables Save, because a new record is stored through the
                    // same save button.
                    if ((item.Code & moduleItem.EffectiveCode) == 4) // 增加权限
                    {
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }
                    if ((item.Code & moduleItem.EffectiveCode) == 8)// 编辑权限
                    {
                        lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception exp)
            {
                Alert(exp.Message);
            }
        }

        #endregion


        #region ＞＞＞＞＞＞＞＞＞＞页面公共处理：清空表单
        /// <summary>
        /// 清空详细数据表单
        /// </summary>
        private void ClearForm()
        {
            // Resetting WelcomePageID to new Guid(), which equals Guid.Empty, makes the next
            // SaveData insert rather than update; both colour pickers go back to black.
            KeyID = 0;
            WelcomePageID = new Guid();
            // Index -1 clears the photo selection so no previous record's photo carries over.
            rbtWelComePhoto.SelectedIndex = -1;
            cpWelWordsColor.Color = "#" + "000000";
            cpWelContentColor.Color = "#" + "000000";
            txtContent.Text = "";
            txtTitle.Text = "";
        }
        #endregion

        #region ＞＞＞＞＞＞＞＞＞＞ 界面呈现/页面状态管理/页面模式
        /// <summary>
        /// 界面呈现/页面状态管理/页面模式
        /// </summary>
        /// <param name="pageMode">页面呈现模式</param>
        private void ControlUI(EnumPageMode pageMode)
        {
            //对呈现模式分别处理
            switch (pageMode)
            {
                // List mode rebinds the grid before showing it, so returning from add, edit or
                // delete always shows fresh data.
                case EnumPageMode.List:
                    ListData();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    SearchBarStatus.Visible = true; //过滤条件                            
                    break;
                // Add mode loads nothing and only clears the form.
                case EnumPageMode.Add:

                    ListPanel.Visible = false;  // 显示编辑窗口，隐藏其他
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false; // 过滤
                    ClearForm();
                    break;

                // Edit mode loads by the current WelcomePageID, so callers must set that id before
                // switching to this mode.
                case EnumPageMode.Edit:
                    LoadData();

                    ListPanel.Visible = false;  // 显示编辑窗口，隐藏其他
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false; // 过滤
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region ＞＞＞＞＞＞＞＞＞＞数据库操作处理

        /// <summary>
        /// 删除欢迎页编号
        /// </summary>
        private void DeleteData()
        {
            // Without the delete right it returns silently, with no message.
            if (!IsCanDelete) return;
            //是否有欢迎页关联iPad
            telveDor.DeviceWelcomePage wpc = new DeviceWelcomePage();
            wpc.ConnectString = SiteConfig.ConnectString;
            // A welcome page still linked to any device is not deleted; the user is told to untick
            // it on those devices first.
            if (wpc.CheckIfExist(WelcomePageID))
            {
                Alert("请先将应用该欢迎页的iPad勾选取消!");
                return;
            }
            try
            {
                WelcomePage wp = new WelcomePage();
                wp.ConnectString = SiteConfig.ConnectString;
                // On success the list is rebound here, and gvList_RowCommand rebinds it again
                // afterwards.
                if (wp.Delete(WelcomePageID))
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("删除信息失败！");
                }
            }
            catch (Exception ex)
            {
                // The error page message is shown and the exception is rethrown, so the request
                // still fails.
                Alert(ErrorPage);
                throw;
            }

        }
        #endregion

        #region ＞＞＞＞＞＞＞＞＞＞数据库查询/显示

        private void ListData()
        {
            WelcomePage tran = new WelcomePage();
            // 执行绑定的变量
            tran.ConnectString = SiteConfig.ConnectString;
            // Passed by ref so Query can report the total row count, which the pager needs to
            // compute its page count.
            int? totalRecords = 0;
            
            string content=txtKeywords.Text.Trim();
            // The query is filtered by the trimmed keyword, the ViewState sort settings, the
            // pager's size and current page, the language and the user's department.
            List<WelcomePage> transactionList = tran.Query(content, SortExpression, SortDirection,
                PageSize,
                xPager.CurrentPageIndex,
                ref totalRecords, LanguageID,UserState.DepartmentID);
            
            xPager.RecordCount = totalRecords.Value;
            gvList.DataSource = transactionList;
            gvList.DataBind();
        }

        /// <summary>
        /// 绑定欢迎页图片列表
        /// </summary>
        public void BindWelcomepagePhoto()
        {
            try
            {
                // Radio items carry WelcomePhotoId as value and FirstName as text; SaveData later
                // stores the selected value.
                WelcomePhoto wp = new WelcomePhoto();
                wp.ConnectString = SiteConfig.ConnectString;
                List<WelcomePhoto> wpList = wp.List();
                // A null list writes a script that alerts and redirects to WelcomePhoto.aspx; an
                // empty, non-null list just binds no items.
                if (wpList != null)
                {
                    rbtWelComePhoto.DataValueField = "WelcomePhotoId";
                    rbtWelComePhoto.DataTextField = "FirstName";
                    rbtWelComePhoto.DataSource = wpList;
                    rbtWelComePhoto.DataBind();
                }
                else
                {
                    Response.Write("<script>alert('请先添加欢迎页图片');location.href='WelcomePhoto.aspx'</script>");
                } 
            }          
            catch (Exception ex)
            {
                Alert(ErrorPage);
                throw;
            }
        }

        /// <summary>
        /// 设置欢迎页图片
        /// </summary>
        public void AddWelcomePagePhoto()
        {
            try
            {
                WelcomePhoto wp = new WelcomePhoto();
                wp.ConnectString = SiteConfig.ConnectString;
                // Links the current WelcomePageID to the selected photo value, so it must run
                // after WelcomePageID holds the saved record's id.
                wp.WelcomePagePhotoSet(WelcomePageID, rbtWelComePhoto.SelectedValue);
                
            }
            catch (Exception ex)
            {
                Alert(ErrorPage);
                throw;
            }
        }
        /// <summary>
        /// 读取信息
        /// </summary>
        private void LoadData()
        {
            WelcomePage wp = new WelcomePage();
            wp.ConnectString = SiteConfig.ConnectString;
            WelcomePagePhoto wpp = new WelcomePagePhoto();
            wpp.ConnectString = SiteConfig.ConnectString;
            try
            {
                // If Load returns false the form keeps whatever it had, which in the edit path is
                // the state ClearForm left.
                if (wp.Load(WelcomePageID, LanguageID))
                {
     
                    txtContent.Text = wp.Content;
                    txtTitle.Text = wp.Title;
                    // Coordinates are stored as "X*Y"; e.g. "120*45" splits into "120" and "45",
                    // the same format SaveData builds.
                    string[] txtAxisList = wp.TitleAxis.Split('*');
                    txtNameX.Text = txtAxisList[0];
                    txtNameY.Text = txtAxisList[1];
                    // Colours are stored without '#', so it is prefixed for the picker; SaveData
                    // strips it again.
                    cpWelWordsColor.Color = "#" + wp.TitleColor;
                    txtContent.Text = wp.Content;
                    string[] txtContentAxisList = wp.ContentAxis.Split('*');
                    txtContentX.Text = txtContentAxisList[0];
                    txtContentY.Text = txtContentAxisList[1];
                    cpWelContentColor.Color = "#" + wp.ContentColor; ;
                    if (wpp.Load(wp.WelcomePageId))
                    {
                        // FindByValue returns null when the photo id has no radio item, and
                        // IndexOf(null) then gives -1, leaving no photo selected.
                        rbtWelComePhoto.SelectedIndex = rbtWelComePhoto.Items.IndexOf(rbtWelComePhoto.Items.FindByValue(wpp.WelcomePhotoId .ToString()));
                    }
                    StartTime.SelectedDate = wp.StartTime;
                    EndTime.SelectedDate = wp.EndTime;
                
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch does not rethrow, so the page still
                // switches to the edit panel.
                Alert(ErrorPage);
            }
            // Runs even when Load returned false or threw, so WelcomePageID takes whatever
            // wp.WelcomePageId then holds.
            WelcomePageID = wp.WelcomePageId;
        }
        public string GetSelectIds()
        {
            // Builds a comma-separated list of the DataKeys of checked rows; e.g. rows 0 and 2
            // checked with keys a and c give "a,c", and no checked rows give "".
            string selectIds = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                // Every grid row is expected to hold a CheckBox named chkSelect in its first cell.
                CheckBox chk = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (chk.Checked)
                {
                    string IdValue = gvList.DataKeys[i].Value.ToString();

                    if (selectIds == "")
                    {
                        selectIds += IdValue;
                    }
                    else
                    {
                        selectIds = string.Format("{0},{1}", selectIds, IdValue); ;
                    }

                }
            }
            return selectIds;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            try
            {
                // The converted values are discarded; the calls only check that all four
                // coordinates parse as Int32, and any failure aborts the save with a message.
                Convert.ToInt32(txtNameX.Text);
                Convert.ToInt32(txtNameY.Text);
                Convert.ToInt32(txtContentX.Text);
                Convert.ToInt32(txtContentY.Text);

            }
            catch (Exception)
            {
                Alert("标题坐标和内容坐标应该为整数!");
                return;
            }
            WelcomePage wp = new WelcomePage();
            wp.ConnectString = SiteConfig.ConnectString;
            // The raw text, not the parsed number, is stored, joined by '*'.
            string TitleAxis = string.Format("{0}*{1}", txtNameX.Text, txtNameY.Text);
            string ContentAxis = string.Format("{0}*{1}", txtContentX.Text, txtContentY.Text);
            // Guid.Empty, as set by ClearForm, marks a new record; any other id updates that
            // record.
            if (WelcomePageID == Guid.Empty)//添加模式
            {
                // Add fills nid by ref with the new record's id.
                Guid? nid = new Guid();
                // Both date pickers need a selected date, since SelectedDate.Value is read for the
                // start and end times.
                if (wp.Add(ref nid,UserState.DepartmentID ,txtTitle.Text, TitleAxis, cpWelWordsColor.Color.Replace("#", ""), StartTime.SelectedDate.Value, EndTime.SelectedDate.Value, txtContent.Text, ContentAxis, cpWelContentColor.Color.Replace("#", ""),LanguageID))
                {
                    // The new id is stored before AddWelcomePagePhoto, which links the photo to
                    // WelcomePageID.
                    WelcomePageID = nid.Value;
                    
                    AddWelcomePagePhoto();
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("信息保存失败！");
                }
            }
            else//修改模式
            {
                // An update also rewrites the photo link, so changing the radio selection takes
                // effect on save.
                if (wp.Update(UserState.DepartmentID, WelcomePageID, txtTitle.Text, TitleAxis , cpWelWordsColor.Color.Replace("#", ""), StartTime.SelectedDate.Value, EndTime.SelectedDate.Value, txtContent.Text, ContentAxis, cpWelContentColor.Color.Replace("#", ""), LanguageID))
                {
                    AddWelcomePagePhoto();
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("信息保存失败！");
                }
            }
        }
   
        /// <summary>
        /// 导入欢迎页图片路径
        /// </summary>
        private void LoadImg()
        {
            // The photo URL is resolved in two steps, from the page-to-photo link and then from
            // the photo record; if either lookup fails, PhotoImgUrl is left unchanged.
            try
            {
                WelcomePagePhoto wpp = new WelcomePagePhoto();
                wpp.ConnectString = SiteConfig.ConnectString;
                WelcomePhoto wp = new WelcomePhoto();
                wp.ConnectString = SiteConfig.ConnectString;
                if (wpp.Load(WelcomePageID))
                {
                    if (wp.Load(wpp.WelcomePhotoId))
                    {
                        PhotoImgUrl = wp.ImgUrl;
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ErrorPage);
                throw;
            }
        }
        #endregion

        #region ＞＞＞＞＞＞＞＞＞＞自定义方法

        /// <summary>
        /// Same two-step lookup as LoadImg, but it returns a page-relative path and "" on any miss,
        /// malformed id or exception; it also overwrites PhotoImgUrl.
        /// </summary>
        public string GetImagePath(string welcomePageId)
        {
            try
            {
                WelcomePhoto wp = new WelcomePhoto();
                wp.ConnectString = SiteConfig.ConnectString;
                WelcomePagePhoto wpp = new WelcomePagePhoto();
                wpp.ConnectString = SiteConfig.ConnectString;
                if (wpp.Load(new Guid(welcomePageId)))
                {
                    if (wp.Load(wpp.WelcomePhotoId))
                    {
                        PhotoImgUrl = wp.ImgUrl;
                        // E.g. with ServerType "Cloud", department D and ImgUrl "a.jpg",
                        // "~/UserFiles/D/Welcome/a.jpg" becomes "./UserFiles/D/Welcome/a.jpg".
                        return (DishUploadFilePath + PhotoImgUrl).Replace("~/", "./");
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Alert(ErrorPage);
                return "";
            }
        }
        
        /// <summary>
        /// Returns the linked photo's FirstName, the same text shown in the photo radio list, or ""
        /// when no link, no photo, a malformed id or an exception occurs.
        /// </summary>
        public string GetImageName(string welcomePageId)
        {
            try
            {
                WelcomePhoto wp = new WelcomePhoto();
                wp.ConnectString = SiteConfig.ConnectString;
                WelcomePagePhoto wpp = new WelcomePagePhoto();
                wpp.ConnectString = SiteConfig.ConnectString;
                if (wpp.Load(new Guid(welcomePageId)))
                {
                    if (wp.Load(wpp.WelcomePhotoId))
                    {
                        return wp.FirstName;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Alert(ErrorPage);
                return "";
            }
        }
        


        #endregion
        /// <summary>
        /// 欢迎页图片存储路径：云餐厅按客户编号分目录
        /// </summary>
        public string DishUploadFilePath
        {
            get
            {
                // Only an exact, case-sensitive "Cloud" setting gives each department its own
                // folder; any other value uses the shared folder.
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Welcome/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/Welcome/");
                }

            }

        }

        #region ＞＞＞＞＞＞＞＞＞＞UI事件
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }

        /// <summary>
        /// SaveData returns to the list only on success; on a validation or save failure the edit
        /// panel stays open.
        /// </summary>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            // Cancel discards form edits; WelcomePageID stays in ViewState until ClearForm resets
            // it.
            ControlUI(EnumPageMode.List);
        }
        #endregion

        #region 此页面上GridView基本事件处理
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The command name is lowercased, so "Edi" and "EDI" both match; CommandArgument must
            // be the record's Guid as a string.
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    // ClearForm resets WelcomePageID, so it must run before the id is assigned.
                    ClearForm(); // 增加时要清空编辑窗口
                    WelcomePageID = new Guid(e.CommandArgument.ToString());
                    ControlUI(PageBase.EnumPageMode.Edit);
                    break;
                case "del":
                    WelcomePageID = new Guid(e.CommandArgument.ToString());
                    DeleteData();
                    // The list is shown again whether the delete succeeded, was refused for device
                    // links, or was skipped for lack of rights.
                    ControlUI(EnumPageMode.List);
                    break;
                default:
                    break;
            }
        }

        protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if(e.Row.RowType==DataControlRowType.DataRow)
            {
               LinkButton lkbtn = (e.Row.FindControl("lkbtnUsed") as LinkButton);
               // The cast relies on ListData binding a List<WelcomePage>; the link's client
               // handler calls OpenPage with that row's id.
               lkbtn.OnClientClick = string.Format("OpenPage('{0}')", ((WelcomePage)e.Row.DataItem).WelcomePageId);
            }
        }
    
        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // The new index is stored before rebinding, because ListData reads it from the pager.
            xPager.CurrentPageIndex = e.NewPageIndex;//显示控件中的新页索引
            ListData();
        }
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // PageSize writes through to the pager, so ListData uses the new size immediately.
            PageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
            ListData();
        }

        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            // Both language buttons only rebind the list; LanguageID is read again when ListData
            // runs.
            ControlUI(EnumPageMode.List);
        }
        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // A new search starts from page 1 so the filtered results are not shown from a stale
            // page.
            xPager.CurrentPageIndex = 1;
            ListData();
        }
        #endregion


        #region 单列排序问题
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // e.SortDirection.ToString() yields "Ascending" or "Descending", which Sort maps to
            // "asc" or "desc".
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // ds counts header cells so the first one (index 0) is skipped when looking for sort
            // links.
            int ds = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell cell in e.Row.Cells)
                {
                    #region 排序
                    if (ds > 0 && cell.HasControls())
                    {
                        LinkButton linkButton = (LinkButton)cell.Controls[0];
                        if (linkButton != null)
                        {
                            System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
                            try
                            {
                                // The arrow follows the stored direction and is added only to the
                                // header whose LinkButton CommandArgument equals the current sort
                                // column.
                                if (SortDirection == "asc")
                                    img.ImageUrl = "./images/ArrowUp.gif";
                                else
                                    img.ImageUrl = "./images/ArrowDown.gif";
                                if (SortExpression == linkButton.CommandArgument)
                                {
                                    cell.Controls.Add(new LiteralControl(" "));
                                    cell.Controls.Add(img);
                                }
                            }
                            finally
                            {
                                if (img != null)
                                    img.Dispose();
                            }
                        }
                    }
                    #endregion
                    ds = ds + 1;
                }
            }
        }
        /// <summary>
        /// 排序的字段
        /// </summary>
        public string SortExpression
        {
            get
            {
                // Empty means no sort column has been chosen yet.
                if (ViewState["SortExpression"] != null)
                    return ViewState["SortExpression"].ToString();
                else
                    return "";
            }
            set { ViewState["SortExpression"] = value; }

        }
        /// <summary>
        /// 排序的方向
        /// </summary>
        public string SortDirection
        {
            get
            {
                // Defaults to "asc" before any sort has been clicked.
                if (ViewState["SortDirection"] != null)
                    return ViewState["SortDirection"].ToString();
                else
                    return "asc";
            }
            set { ViewState["SortDirection"] = value; }
        }

        /// <summary>
        ///排序的方法
        /// </summary>
        /// <param name="direction">方向</param>
        /// <param name="expression">排序的字段</param>
        public void Sort(string direction, string expression)
        {
            // If the incoming direction equals the stored one, the stored direction flips; e.g.
            // stored "asc" and event "Ascending" give "desc", and a second "Ascending" event gives
            // "asc" again. The column is not compared, so switching columns keeps this toggle.
            string innerDirection = direction == "Ascending" ? "asc" : "desc";
            if (SortDirection == innerDirection)
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            else
                SortDirection = innerDirection;
            SortExpression = expression;
            ListData();
        }

        /// <summary>
        /// 分页控件每页条数
        /// </summary>
        public int PageSize
        {
            // The page size is kept only on the pager, so it persists as long as the pager keeps
            // its own state across postbacks.
            get
            {
                return xPager.PageSize;
            }
            set
            {
                xPager.PageSize = value;
            }
        }
        #endregion

      
    }

}
