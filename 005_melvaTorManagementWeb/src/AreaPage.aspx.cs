/*
 * Runs a list-and-edit admin page for areas. On the first request, Page_Load stores the page
 * state, reads the user's rights into ViewState and shows the list. Later postbacks are handled by
 * grid, pager and button events, which all funnel into ControlUI. ControlUI switches between the
 * list panel, filled by ListData, and the edit panel, filled by LoadData or cleared by InitForm.
 * AreaID, the sort settings and the rights flags live in ViewState, so they survive between
 * postbacks. An empty AreaID makes SaveData add a new area, and any other value makes it update
 * that area.
 */
namespace melvaTorManagementWeb
{
    using telveDor;
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Wuqi.Webdiyer;

    public class AreaPage : PageBase
    {
        /// <summary>
        /// Declared without an enabled state here; whether Save is usable is decided by
        /// ModuleItemRightControl from the user's privilege codes.
        /// </summary>
        protected Button lbtnCancel;
        protected Button lbtnSave;
        /// <summary>
        /// Holds "asc" or "desc" across postbacks and falls back to "asc" when nothing is stored
        /// yet; Sort flips it and RowCreated reads it to choose the arrow image.
        /// </summary>
        public string SortDirection
        {
            get
            {
                if (base.ViewState["SortDirection"] != null)
                {
                    return base.ViewState["SortDirection"].ToString();
                }
                return "asc";
            }
            set
            {
                base.ViewState["SortDirection"] = value;
            }
        }

        /// <summary>
        /// The current sort column, passed straight to Query; an empty string means no column has
        /// been chosen yet.
        /// </summary>
        public string SortExpression
        {
            get
            {
                if (base.ViewState["SortExpression"] != null)
                {
                    return base.ViewState["SortExpression"].ToString();
                }
                return "";
            }
            set
            {
                base.ViewState["SortExpression"] = value;
            }
        }

        /// <summary>
        /// Stored as a string in ViewState; the getter throws if nothing was ever stored, so
        /// InitForm must run on the first request before anything reads this. Guid.Empty marks "new
        /// area" for SaveData.
        /// </summary>
        public Guid AreaID
        {
            get
            {
                return new Guid(base.ViewState["AreaID"].ToString());
            }
            set
            {
                base.ViewState["AreaID"] = value.ToString();
            }
        }

        /// <summary>
        /// Convert.ToBoolean of a missing ViewState entry gives false, so delete stays off until
        /// ModuleItemRightControl grants it.
        /// </summary>
        public bool IsCanDelete
        {
            get
            {
                return Convert.ToBoolean(base.ViewState["IsCanDelete"]);
            }
        }

        public bool IsCanEdit
        {
            get
            {
                return Convert.ToBoolean(base.ViewState["IsCanEdit"]);
            }
        }

        public int PageSize
        {
            get
            {
                return this.xPager.PageSize;
            }
            set
            {
                this.xPager.PageSize = value;
            }
        }

        /// <summary>
        /// Only changes the pager's page size; the new size takes effect the next time ListData
        /// runs.
        /// </summary>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PageSize = int.Parse(this.ddlPageSize.SelectedValue.ToString());
        }

        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // The index must be set first, because ListData reads CurrentPageIndex when it
            // queries.
            this.xPager.CurrentPageIndex = e.NewPageIndex;
            this.ListData();
        }

        private void DeleteData()
        {
            // Returns quietly without rights, so the caller still goes back to the list with
            // nothing deleted.
            if (!IsCanDelete) return;
            telveDor.Area area = new telveDor.Area();
            area.ConnectString = SiteConfig.ConnectString;
            // A true result from CheckDelete blocks the delete and shows an alert; only when it is
            // false does Delete run.
            if (area.CheckDelete(this.AreaID))
            {
                this.Alert("该区域正在使用！");
            }
            else if (area.Delete(new Guid?(this.AreaID)))
            {
                this.ControlUI(PageBase.EnumPageMode.List);
            }
            else
            {
                this.Alert("删除区域失败！");
            }
        }

        /// <summary>
        /// Walks the visible grid rows and joins the data keys of the checked rows, in row order,
        /// into one string.
        /// </summary>
        public string GetSelectIds()
        {
            string str = "";
            for (int i = 0; i < this.gvList.Rows.Count; i++)
            {
                if (((CheckBox)this.gvList.Rows[i].Cells[0].FindControl("chkSelect")).Checked)
                {
                    string str2 = this.gvList.DataKeys[i].Value.ToString();
                    str = str + str2;
                }
            }
            return str;
        }

        private void InitForm()
        {
            this.AreaID = Guid.Empty;
            this.txtName.Text = "";
            this.txtCode.Text = "";
        }

        /// <summary>
        /// Fills the edit boxes from the record with the current AreaID. When Load returns false,
        /// the boxes keep whatever they held before. Exceptions become an alert rather than an
        /// error page.
        /// </summary>
        private void LoadData()
        {
            try
            {
                telveDor.Area area = new telveDor.Area();
                area.ConnectString = SiteConfig.ConnectString;
                if (area.Load(new Guid?(this.AreaID)))
                {
                    this.txtName.Text = area.AreaName;
                    this.txtCode.Text = area.AreaCode;
                }
            }
            catch (Exception)
            {
                this.Alert("加载商品类型信息出错!");
            }
        }

        private void ListData()
        {
            telveDor.Area area = new telveDor.Area();
            area.ConnectString = SiteConfig.ConnectString;
            int? recordCount = 0;
            // recordCount is passed by ref, and Query fills it with the total row count so the
            // pager can compute its page numbers. Results are limited to the user's department.
            List<telveDor.Area> list = area.Query(this.txtKeywords.Text, this.SortExpression, this.SortDirection, this.PageSize, this.xPager.CurrentPageIndex, ref recordCount, UserState.DepartmentID);
            this.xPager.RecordCount = recordCount.Value;
            this.gvList.DataSource = list;
            this.gvList.DataBind();
        }

        private void ModuleItemRightControl()
        {
            try
            {
                // Both flags are reset first, so a user whose privileges match nothing ends up
                // with no delete or edit rights.
                this.ViewState["IsCanDelete"] = false;
                this.ViewState["IsCanEdit"] = false;
                CmsManageFramework.Privilege privilege = new CmsManageFramework.Privilege
                {
                    ConnectString = SiteConfig.ConnectString
                };
                CmsManageFramework.ModuleItem item = new CmsManageFramework.ModuleItem
                {
                    ConnectString = SiteConfig.ConnectString
                };
                item.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<CmsManageFramework.Privilege> list = privilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                // Each privilege's code is ANDed with the user's effective code, and the result
                // must equal 2, 4 or 8 exactly. For example, Code 2 with EffectiveCode 6 gives 2
                // and grants delete, while Code 6 with EffectiveCode 6 gives 6 and grants nothing.
                foreach (CmsManageFramework.Privilege privilege2 in list)
                {
                    if ((privilege2.Code & item.EffectiveCode) == 2)
                    {
                        this.ViewState["IsCanDelete"] = true;
                    }
                    // Result 4 enables both adding and saving; result 8 enables saving and sets
                    // the edit flag.
                    if ((privilege2.Code & item.EffectiveCode) == 4)
                    {
                        this.ibtnAdd.Enabled = true;
                        this.lbtnSave.Enabled = true;
                    }
                    if ((privilege2.Code & item.EffectiveCode) == 8)
                    {
                        this.lbtnSave.Enabled = true;
                        this.ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception exception)
            {
                base.Alert(exception.Message);
            }
        }

        /// <summary>
        /// Clicking the column that already has the requested direction reverses it. For example,
        /// with the stored "asc" and a grid request of Ascending, str is "asc", so the stored value
        /// becomes "desc". Any other request is stored as it is.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            string str = (direction == "Ascending") ? "asc" : "desc";
            if (this.SortDirection == str)
            {
                this.SortDirection = (this.SortDirection == "asc") ? "desc" : "asc";
            }
            else
            {
                this.SortDirection = str;
            }
            this.SortExpression = expression;
            this.ListData();
        }

        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Only "edit" and "del" do anything; every other command returns with no effect.
            string str = e.CommandName.ToLower();
            if (str != null)
            {
                if (!(str == "edit"))
                {
                    if (str != "del")
                    {
                        return;
                    }
                }
                else
                {
                    // InitForm resets AreaID to Guid.Empty, so it has to run before the row's id
                    // is assigned, or the edit would open the new-area form.
                    this.InitForm();
                    this.AreaID = Guid.Parse(e.CommandArgument.ToString());
                    this.ControlUI(PageBase.EnumPageMode.Edit);
                    return;
                }
                this.AreaID = Guid.Parse(e.CommandArgument.ToString());
                this.DeleteData();
                this.ControlUI(PageBase.EnumPageMode.List);
            }
        }

        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int num = 0;
            // Only the header row gets an arrow. The first column is skipped because num is 0
            // there, and each later header cell's first control is cast to a LinkButton.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell cell in e.Row.Cells)
                {
                    if (num > 0 && cell.HasControls())
                    {
                        LinkButton child = (LinkButton)cell.Controls[0];
                        if (child != null)
                        {
                            using (Image image = new Image())
                            {
                                if (this.SortDirection == "asc")
                                {
                                    image.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    image.ImageUrl = "./images/ArrowDown.gif";
                                }
                                // The arrow appears only on the header whose CommandArgument
                                // matches the current SortExpression.
                                if (this.SortExpression == child.CommandArgument)
                                {
                                    cell.Controls.Add(new LiteralControl(" "));
                                    cell.Controls.Add(image);
                                }
                            }
                        }
                    }
                    num++;
                }
            }
        }

        protected void gvList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Takes the id from the grid's DataKeys at the row being edited instead of from a
            // command argument.
            this.AreaID = Guid.Parse(this.gvList.DataKeys[e.NewEditIndex].Value.ToString());
            this.ControlUI(PageBase.EnumPageMode.Edit);
        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            this.Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            this.ControlUI(PageBase.EnumPageMode.Add);
        }

        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            this.ControlUI(PageBase.EnumPageMode.List);
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            this.ControlUI(PageBase.EnumPageMode.List);
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Rights, page state and the first list load are set up only on the initial request;
            // postbacks rely on what ViewState kept.
            if (!base.IsPostBack)
            {
                PageState.SetPageState(base.Request.Url.ToString());
                this.ModuleItemRightControl();
                base.GetLanguageId();
                this.InitForm();
                this.ControlUI(PageBase.EnumPageMode.List);
            }
        }

        private void SaveData()
        {
            try
            {
                telveDor.Area area = new telveDor.Area();
                area.ConnectString = SiteConfig.ConnectString;
                // An empty AreaID means add. InitForm and the Add mode of ControlUI put the form
                // in this state.
                if (this.AreaID == Guid.Empty)
                {
                    // The duplicate check runs on the trimmed code, and a match stops the add with
                    // an alert.
                    if (area.CheckExsit(this.txtCode.Text.Trim()))
                    {
                        this.Alert("该区域已存在，不要重复添加!");
                        return;
                    }
                    Guid? newAreaID = new Guid?(Guid.Empty);
                    // Add reports the generated id through newAreaID. It is stored in AreaID
                    // before the page returns to the list.
                    if (area.Add(ref newAreaID, this.txtName.Text, this.txtCode.Text, new Guid?(UserState.DepartmentID)))
                    {
                        this.AreaID = Guid.Parse(newAreaID.ToString());
                        this.ControlUI(PageBase.EnumPageMode.List);
                    }
                    else
                    {
                        this.Alert("区域添加失败！");
                    }
                }
                else if (area.Update(new Guid?(this.AreaID), this.txtName.Text, this.txtCode.Text))
                {
                    this.ControlUI(PageBase.EnumPageMode.List);
                }
                else
                {
                    this.Alert("区域修改失败！");
                }
            }
            catch (Exception)
            {
                this.Alert("保存餐座区域!");
            }
        }

        /// <summary>
        /// List mode queries and shows the grid, Add mode clears the form, and Edit mode breaks out
        /// of the switch to run LoadData below. Any other mode changes nothing.
        /// </summary>
        private void ControlUI(PageBase.EnumPageMode pageMode)
        {
            PageBase.EnumPageMode mode = pageMode;
            switch (mode)
            {
                case PageBase.EnumPageMode.List:
                    this.ListData();
                    this.ListPanel.Visible = true;
                    this.EditPanel.Visible = false;
                    this.ibtnAdd.Visible = true;
                    this.SearchBarStatus.Visible = true;
                    return;

                case PageBase.EnumPageMode.Add:
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    this.InitForm();
                    return;

                // Falls through to the code after the switch, which loads the record for the
                // current AreaID into the form.
                case PageBase.EnumPageMode.Edit:
                    break;

                default:
                    return;
            }
            this.LoadData();
            this.ListPanel.Visible = false;
            this.EditPanel.Visible = true;
            this.ibtnAdd.Visible = false;
            this.SearchBarStatus.Visible = false;
        }

        protected ImageButton ibtnAdd;
        protected HtmlGenericControl SearchBarStatus;
        protected ImageButton ibtnSearch;
        protected TextBox txtKeywords;
        /// <summary>
        /// Its selected value must parse as an integer, since the change handler applies it with
        /// int.Parse.
        /// </summary>
        protected DropDownList ddlPageSize;
        protected HtmlGenericControl ListPanel;
        protected GridView gvList;
        /// <summary>
        /// The pager holds PageSize, CurrentPageIndex and RecordCount. ListData reads the first two
        /// and sets the third.
        /// </summary>
        protected AspNetPager xPager;
        protected HtmlGenericControl EditPanel;
        protected Label lblOperateMode;
        protected TextBox txtName;
        protected TextBox txtCode;
    }
}
