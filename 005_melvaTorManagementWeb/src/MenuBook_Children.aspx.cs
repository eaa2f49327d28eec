namespace melvaTorManagementWeb
{
    #region

    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using telveDor;

    using Karpach.WebControls;

    #endregion

    /// <summary>
    /// Lists the child menu books of the user's department and toggles whether each is added to it.
    /// </summary>
    public class DepartmentMenuBooks : PageBase
    {
        protected HtmlGenericControl SearchBarStatus;
        protected ImageButton ibtnSearch;
        protected TextBox txtKeywords;
        protected DropDownList ddlPageSize;
        protected HtmlGenericControl ListPanel;
        protected GridView gvList;
        protected Wuqi.Webdiyer.AspNetPager xPager;
        protected HtmlGenericControl EditPanel;
        #region 内部变量
        private Guid MenuBookID
        {
            // Throws when nothing is stored; it is read only after gvList_RowCommand sets it.
            get { return new Guid(ViewState["MenuBookID"].ToString()); }

            set { ViewState["MenuBookID"] = value; }
        }
        #endregion

        #region 系统变量
        public bool MakeThumbnail()
        {
            if (Request.QueryString["thumb"] == null)
            {
                return false;
            }

            return Request.QueryString["thumb"].ToString() == "1";
        }

        #endregion

        #region 系统函数
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                this.GetLanguageId();
                this.ListData();
            }
        }
        #endregion

        #region 内部函数

        /// <summary>
        /// 加载列表数据
        /// </summary>
        private void ListData()
        {
            var menuBook = new MenuBook
            {
                ConnectString = SiteConfig.ConnectString
            };

            int? recordCount = 0;
            // recordCount is filled by the query with the total match count for the pager; the
            // page shows only PageSize rows.
            var departMenuBooks = menuBook.QueryChildren(UserState.DepartmentID, txtKeywords.Text.Trim(),
                SortExpression, SortDirection,
                PageSize, this.xPager.CurrentPageIndex, ref recordCount, LanguageID);
            this.xPager.RecordCount = recordCount.Value;

            this.gvList.DataSource = departMenuBooks;
            gvList.DataBind();
        }

        /// <summary>
        /// Toggles membership: a book the department already has is removed, otherwise it is added
        /// with type 2.
        /// </summary>
        private void AddMenuBook()
        {
            try
            {
                var departmentMenuBook = new DepartmentMenuBook
                                             {
                                                 ConnectString = SiteConfig.ConnectString
                                             };

                if (departmentMenuBook.CheckRight(UserState.DepartmentID, this.MenuBookID))
                {
                    if (departmentMenuBook.Delete(UserState.DepartmentID, this.MenuBookID))
                    {
                        Alert("从本地删除成功！");
                    }
                    else
                    {
                        Alert("删除失败:" + departmentMenuBook.ErrorMessage);
                    }
                }
                else
                {
                    if (departmentMenuBook.Add(UserState.DepartmentID, this.MenuBookID, (byte)2))
                    {
                        Alert("添加成功！");
                    }
                    else
                    {
                        Alert("添加失败:" + departmentMenuBook.ErrorMessage);
                    }
                }
            }
            catch (Exception)
            {
                Alert(ErrorPage);
            }
        }

        /// <summary>
        /// Grid label for a book's state; a bad id or a failed check gives an empty string instead
        /// of an error.
        /// </summary>
        public string GetCopyOrNot(string menuBookId)
        {
            try
            {
                var departmentMenuBook = new DepartmentMenuBook
                                             {
                                                 ConnectString = SiteConfig.ConnectString
                                             };
                if (departmentMenuBook.CheckRight(UserState.DepartmentID, new Guid(menuBookId)))
                {
                    return "已添加";
                }

                return "未添加";
            }
            catch (Exception)
            {
                return "";
            }
        }

        #endregion

        #region 事件

        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "del":
                    // The "del" command toggles rather than only deletes; the list is reloaded
                    // afterwards so the state labels refresh.
                    this.MenuBookID = new Guid(e.CommandArgument.ToString());
                    this.AddMenuBook();
                    this.ListData();
                    break;
            }
        }
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            this.xPager.CurrentPageIndex = e.NewPageIndex;

            this.ListData();
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PageSize = int.Parse(this.ddlPageSize.SelectedValue);
            this.ListData();
        }


        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            this.LanguageID = "中文";
            this.ListData();
        }

        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            this.LanguageID = "英文";
            this.ListData();
        }
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // A new search starts at page 1 so the current page index cannot point past the new
            // result count.
            this.xPager.CurrentPageIndex = 1;

            this.ListData();
        }
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            this.Sort(e.SortDirection.ToString(), e.SortExpression);
        }
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType != DataControlRowType.Header)
            {
                return;
            }
            var i = 0;

            // The first header cell never gets an arrow, and only sortable headers (a LinkButton)
            // are considered.
            foreach (TableCell cell in e.Row.Cells)
            {
                if (i > 0 && cell.HasControls())
                {
                    if (cell.Controls[0] is LinkButton linkButton)
                    {
                        var arrow = new Image();
                        try
                        {
                            if (this.SortDirection == "asc")
                            {
                                arrow.ImageUrl = "./images/ArrowUp.gif";
                            }
                            else
                            {
                                arrow.ImageUrl = "./images/ArrowDown.gif";
                            }

                            if (this.SortExpression == linkButton.CommandArgument)
                            {
                                cell.Controls.Add(new LiteralControl(" "));
                                cell.Controls.Add(arrow);
                            }
                        }
                        finally
                        {
                            // The arrow stays in the cell after Dispose; Dispose does not remove a
                            // control from its parent.
                            arrow?.Dispose();
                        }
                    }
                }

                i++;
            }
        }

        public string DishUploadFilePath => SiteConfig.AppSetting("ServerType") =="Cloud" ? $"~/UserFiles/{UserState.DepartmentID}/MenuBook/" : "~/UserFiles/MenuBook/";
        /// <summary>
        /// 根据图片名称返回图片地址
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public string GetImagePath(string sPath)
        {
            return string.Format("{0}{1}", this.DishUploadFilePath, sPath).Replace("~/", "./");
        }

        #endregion

        #region 页面排序

        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortExpression
        {
            get
            {
                if (this.ViewState["SortExpression"] != null)
                {
                    return this.ViewState["SortExpression"].ToString();
                }

                return "";
            }

            set { this.ViewState["SortExpression"] = value; }
        }

        /// <summary>
        /// 排序方式
        /// </summary>
        public string SortDirection
        {
            get
            {
                if (this.ViewState["SortDirection"] != null)
                {
                    return this.ViewState["SortDirection"].ToString();
                }

                return "asc";
            }

            set { this.ViewState["SortDirection"] = value; }
        }

        /// <summary>
        /// 页面排序
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="expression"></param>
        public void Sort(string direction, string expression)
        {
            string tempDirection = direction == "Ascending" ? "asc" : "desc";

            if (this.SortDirection == tempDirection)
            {
                this.SortDirection = this.SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                this.SortDirection = tempDirection;
            }

            this.SortExpression = expression;

            this.ListData();
        }
        #endregion

        #region 分页
        /// <summary>
        /// The page size lives on the pager, so both ListData and the pager use one value.
        /// </summary>
        public int PageSize
        {
            get { return this.xPager.PageSize; }

            set { this.xPager.PageSize = value; }
        }
        #endregion
    }

}
