/*
 * A maintenance page for GuestRequestCatalog records, switching between a list panel and an edit
 * panel. The first request records the page state and reads the admin's rights for the current
 * module item. These rights decide whether delete, add, save and edit are allowed, then the list
 * is shown. The id of the record being edited, the rights flags and the sort column and direction
 * are kept in ViewState across postbacks. Grid commands and the toolbar buttons route through
 * ControlUI, which sets panel visibility and reloads the list or form. SaveData adds when the id
 * is Guid.Empty and updates otherwise.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telveDor;
using CmsManageFramework;

namespace melvaTorManagementWeb
{
    public class ModeListPage : PageBase
    {
        protected ImageButton ibtnAdd;
        protected HtmlGenericControl SearchBarStatus;
        protected ImageButton ibtnSearch;
        protected TextBox txtKeywords;
        protected DropDownList ddlPageSize;
        protected HtmlGenericControl ListPanel;
        protected GridView gvList;
        protected Wuqi.Webdiyer.AspNetPager xPager;
        protected HtmlGenericControl EditPanel;
        protected Label lblOperateMode;
        /// <summary>
        /// The edit form maps txtModeListValue to CatalogCode and txtDescription1, 2 and 3 to Name,
        /// DisplayName and Comment, in both LoadData and SaveData.
        /// </summary>
        protected TextBox txtDescription1;
        protected TextBox txtModeListValue;
        protected TextBox txtDescription2;
        protected TextBox txtDescription3;
        protected Button lbtnSave;
        protected Button lbtnCancel;

        /// <summary>
        /// Id of the record in the edit panel; Guid.Empty means a new record. Reading it before
        /// anything has been stored throws, since the null ViewState entry is converted with
        /// ToString.
        /// </summary>
        private Guid GuestRequestCatalogID
        {
            get { return new Guid(this.ViewState["GuestRequestCatalogID"].ToString()); }
            set { ViewState["GuestRequestCatalogID"] = value; }
        }

        /// <summary>
        /// Convert.ToBoolean returns false for a missing ViewState entry, so delete and edit rights
        /// default to off until ModuleItemRightControl stores them.
        /// </summary>
        public bool IsCanDelete
        {
            get
            {
                return Convert.ToBoolean(this.ViewState["IsCanDelete"]);
            }
        }
        public bool IsCanEdit
        {
            get
            {
                return Convert.ToBoolean(this.ViewState["IsCanEdit"]);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Recorded first; the rights check that follows reads
                // PageState.CurrentModuleItemId.
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                this.GetLanguageId();
                this.ControlUI(EnumPageMode.List);
            }
        }

        private void ModuleItemRightControl()
        {
            try
            {
                // Both flags are reset to false first, so a failure later in the method leaves
                // delete and edit disabled.
                this.ViewState["IsCanDelete"] = false;
                this.ViewState["IsCanEdit"] = false;
                Privilege privilege = new Privilege();
                privilege.ConnectString = SiteConfig.ConnectString;
                ModuleItem moduleItem = new ModuleItem();
                moduleItem.ConnectString = SiteConfig.ConnectString;
                // Loads the admin's effective code for this module item; each privilege of the
                // item is then tested against it.
                moduleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<Privilege> privilegelist = privilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (Privilege privilegeItem in privilegelist)
                {
                    // Each test needs the masked value to equal one exact bit: code 2 (delete), 4
                    // (add and save) or 8 (save and edit). For example, privilege code 4 with
                    // effective code 12 gives 4 and enables adding; privilege code 6 with
                    // effective code 6 gives 6 and matches none.
                    if ((privilegeItem.Code & moduleItem.EffectiveCode) == 2)
                    {
                        this.ViewState["IsCanDelete"] = true;
                    }
                    if ((privilegeItem.Code & moduleItem.EffectiveCode) == 4)
                    {
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }
                    if ((privilegeItem.Code & moduleItem.EffectiveCode) == 8)
                    {
                        lbtnSave.Enabled = true;
                        this.ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #region 清空表单数据
        private void ClearForm()
        {
            // KeyID and the catalog id are both reset, so a save right after clearing takes the
            // add path in SaveData.
            KeyID = 0;
            GuestRequestCatalogID=Guid.Empty;
            txtModeListValue.Text = "";
            txtDescription1.Text = "";
            txtDescription2.Text = "";
            txtDescription3.Text = "";
        }
        #endregion

        #region UI界面控制
        /// <summary>
        /// List mode reloads data before showing the list panel and toolbar. Add mode clears the
        /// form after hiding them. Edit mode loads the record named by GuestRequestCatalogID, so
        /// that id must be set first. View and any other value change nothing.
        /// </summary>
        private void ControlUI(PageBase.EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                case PageBase.EnumPageMode.List:
                    ListData();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    SearchBarStatus.Visible = true;
                    break;
                case PageBase.EnumPageMode.Add:
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    ClearForm();
                    break;
                case PageBase.EnumPageMode.Edit:
                    LoadData();
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;
                case PageBase.EnumPageMode.View:
                    break;
                default:
                    break;
            }
        }
        #endregion
      
        #region 删除数据
        private void DeleteData()
        {
            // Without the delete right this returns without deleting or alerting.
            if (!IsCanDelete) return;
            GuestRequestCatalog guestRequestCatalog = new GuestRequestCatalog();
            guestRequestCatalog.ConnectString = SiteConfig.ConnectString;
            // Deletion is refused while CheckCanDelete reports the catalog as still in use, and
            // the user is told to delete the dependent codes first.
            if (guestRequestCatalog.CheckCanDelete(this.GuestRequestCatalogID))
            {
                if (guestRequestCatalog.Delete(this.GuestRequestCatalogID))
                {
                    this.ControlUI(PageBase.EnumPageMode.List);
                    return;
                }
                else
                {
                    Alert("删除信息失败！");
                }
            }
            else
            {
                Alert("请先删除应用该改码类型的改码!");
            }
        }
        #endregion

        #region 列出数据
        private void ListData()
        {
            GuestRequestCatalog guestRequestCatalog = new GuestRequestCatalog();
            guestRequestCatalog.ConnectString = SiteConfig.ConnectString;
            int? recordCount = 0;

            // Keywords are trimmed before the query. Sorting comes from the ViewState-backed
            // SortExpression and SortDirection, and paging from the pager, with the total match
            // count returned through recordCount for the pager.
            List<viewGuestRequestCatalog> guestRequestCataloglist = guestRequestCatalog.Query(txtKeywords.Text.Trim(),UserState.LanguageID, SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex,ref recordCount);
            xPager.RecordCount = (int)recordCount;

            gvList.DataSource = guestRequestCataloglist;
            gvList.DataBind();
        }
        #endregion

        #region 根据id,读取数据
        private void LoadData()
        {
            GuestRequestCatalog guestRequestCatalog = new GuestRequestCatalog();
            guestRequestCatalog.ConnectString = SiteConfig.ConnectString;
            viewGuestRequestCatalog guestRequestCatalogview = new viewGuestRequestCatalog();
            try
            {
                // Load fills the view object by ref; when it returns false the text boxes keep
                // their current, usually cleared, contents.
                if (guestRequestCatalog.Load(GuestRequestCatalogID, UserState.LanguageID,ref guestRequestCatalogview))
                {
                    txtModeListValue.Text = guestRequestCatalogview.CatalogCode;
                    txtDescription1.Text = guestRequestCatalogview.Name;
                    txtDescription2.Text = guestRequestCatalogview.DisplayName;
                    txtDescription3.Text = guestRequestCatalogview.Comment;
                }
            }
            catch (Exception ex)
            {
                // Load errors are only written to the log, so the user sees an empty edit form
                // rather than a message.
                Logs.WriteLog(ex.ToString());
            }
        }
        #endregion

        #region 获取选中的项联合编码
        /// <summary>
        /// Joins the data keys of checked rows with commas in grid order, e.g. rows 0 and 2 checked
        /// give "key0,key2", and an empty string when none are checked.
        /// </summary>
        public string GetSelectIds()
        {
            string selectIds = "";
            for (int i = 0; i < this.gvList.Rows.Count; i++)
            {
                // Every row is expected to hold a chkSelect checkbox in its first cell.
                CheckBox checkbox = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (checkbox.Checked)
                {
                    string selectid = this.gvList.DataKeys[i].Value.ToString();
                    if (selectIds == "")
                    {
                        selectIds += selectid;
                    }
                    else
                    {
                        selectIds = string.Format("{0},{1}", selectIds, selectid);
                    }
                }
            }
            return selectIds;
        }
        #endregion

        #region 保存数据
        private void SaveData()
        {
            GuestRequestCatalog guestRequestCatalog = new GuestRequestCatalog();
            guestRequestCatalog.ConnectString = SiteConfig.ConnectString;
            // Guid.Empty comes from ClearForm in Add mode; Edit mode sets a real id from the grid
            // command.
            if (this.GuestRequestCatalogID == Guid.Empty)
            {
                Guid? newId = Guid.Empty;
                // The new record is tied to the session department as well as the language; when
                // Add returns false the edit panel stays open with the entered values.
                if (guestRequestCatalog.Add(ref newId, txtModeListValue.Text, txtDescription1.Text,
                    txtDescription2.Text, txtDescription3.Text, UserState.LanguageID, UserState.DepartmentID))
                {
                    ClearForm();
                    this.ControlUI(PageBase.EnumPageMode.List);
                }
            }
            else
            {
                // Update does not receive a department, only the id, the four fields and the
                // language.
                if (guestRequestCatalog.Update(this.GuestRequestCatalogID, txtModeListValue.Text, txtDescription1.Text,
                    txtDescription2.Text, txtDescription3.Text, UserState.LanguageID))
                {
                    ClearForm();
                    this.ControlUI(PageBase.EnumPageMode.List);
                }
            }
        }
        #endregion

        #region 排序
        //排序列
        public string SortExpression
        {
            // An empty expression is passed to the query when no column has been sorted yet.
            get { return (this.ViewState["SortExpression"] != null) ? this.ViewState["SortExpression"].ToString() : ""; }
            set { this.ViewState["SortExpression"] = value; }
        }

        //排序方向
        public string SortDirection
        {
            // Defaults to "asc" until a header is clicked.
            get { return (this.ViewState["SortDirection"] != null) ? this.ViewState["SortDirection"].ToString() : "asc"; }
            set { this.ViewState["SortDirection"] = value; }
        }

        //排序
        public void Sort(string direction, string expression)
        {

            //设置排序的方向
            string asc = direction == "Ascending" ? "asc" : "desc";
            // Either branch ends with the opposite of the stored direction: stored "asc" with an
            // Ascending event toggles to "desc", while stored "desc" with an Ascending event
            // becomes "asc". Each header click therefore flips the stored direction whatever the
            // grid reports.
            if (SortDirection == asc)
            {
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                SortDirection = asc;
            }
            //设置排序的类型
            SortExpression = expression;
            // Reloads through ListData directly, so panel visibility is left as it is.
            this.ListData();
        }
        #endregion

        #region 分页

        //每页多少条
        public int PageSize
        {
            get { return xPager.PageSize; }
            set { xPager.PageSize = value; }
        }
        #endregion

        #region 事件

        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    this.ClearForm();
                    // The form is cleared before the id is set, because ClearForm resets
                    // GuestRequestCatalogID to Guid.Empty.
                    this.GuestRequestCatalogID = new Guid(e.CommandArgument.ToString());
                    this.ControlUI(PageBase.EnumPageMode.Edit);
                    break;
                case "del":
                    this.GuestRequestCatalogID = new Guid(e.CommandArgument.ToString());
                    this.DeleteData();
                    // The list is reloaded after every delete command, including ones refused by
                    // DeleteData.
                    this.ControlUI(PageBase.EnumPageMode.List);
                    break;
                default:
                    break;
            }
        }

        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int i = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tc in e.Row.Cells)
                {
                    // Header cells after the first that hold controls are treated as sort links,
                    // and the first control is cast to LinkButton.
                    if (i > 0 && tc.HasControls())
                    {
                        LinkButton lb = (LinkButton)tc.Controls[0];
                        if (lb != null)
                        {
                            using (Image img = new Image())
                            {
                                //根据访问数据库的记录条件设置显示的图片URL地址。
                                if (this.SortDirection == "asc")
                                {
                                    img.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    img.ImageUrl = "./images/ArrowDown.gif";
                                }
                                // The arrow is added only beside the column whose CommandArgument
                                // matches the stored SortExpression, up for "asc" and down
                                // otherwise.
                                if (SortExpression == lb.CommandArgument)
                                {
                                    tc.Controls.Add(new LiteralControl(" "));
                                    tc.Controls.Add(img);
                                }
                            }
                        }
                    }
                    i++;
                }
            }
        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            this.Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            this.ControlUI(PageBase.EnumPageMode.Add);
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            this.ControlUI(PageBase.EnumPageMode.List);
        }

        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Searching goes through List mode, which reloads the data with the current keywords.
            this.ControlUI(PageBase.EnumPageMode.List);
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new size is written to the pager before ControlUI reloads the list, because
            // ListData reads PageSize from the pager.
            this.PageSize = int.Parse(this.ddlPageSize.SelectedValue);
            this.ControlUI(PageBase.EnumPageMode.List);
        }
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The index has to be set before the List-mode reload, which passes CurrentPageIndex
            // to the query.
            xPager.CurrentPageIndex = e.NewPageIndex;
            this.ControlUI(PageBase.EnumPageMode.List);
        }
        #endregion
    }
}
