/*
 * Manages language records on one Web Forms page: a searchable, sortable and paged grid of
 * languages, an add/edit form, and single or batch deletion. On the first request it records the
 * page state, works out the current admin's rights for the module item into view-state flags and
 * button states, then shows the list. ControlUI switches between the list panel and the edit
 * panel. KeyID decides whether saving adds a record (0) or updates one. Sort column and direction
 * live in view state and page size lives on the pager, and ListData passes all of them to the
 * query on each reload.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;

namespace melvaTorManagementWeb
{
    public partial class Languages : PageBase
    {
        /// <summary>
        /// Runs setup only on the first request; on postbacks the state saved in view state and the
        /// controls carries over. SetPageState must come before ModuleItemRightControl, which reads
        /// PageState.CurrentModuleItemId.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                PageState.SetPageState(this.Request.Url.ToString());
                ModuleItemRightControl();
                GetLanguageId();
                ControlUI(EnumPageMode.List);
            }
        }
        /// <summary>
        /// Holds the identifier of the language last loaded or cleared, kept in view state across
        /// postbacks.
        /// </summary>
        private string LanguageId
        {
            get
            {
                return this.ViewState["LanguageId"].ToString();
            }
            set
            {
                this.ViewState["LanguageId"] = value;
            }
        }
        /// <summary>
        /// Convert.ToBoolean on a missing view-state entry gives false, so this reads false until
        /// ModuleItemRightControl has stored a value.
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

        /// <summary>
        /// Computes rights by ANDing each privilege code of the module item with the admin's
        /// effective code. Only exact results 2 (delete), 4 (add and save) and 8 (save and edit)
        /// grant anything. For example, code 2 with effective code 6 gives 2 and grants delete,
        /// while an AND result of 6 matches no branch.
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // Flags are reset first, so if any lookup below throws, both stay false and only
                // the alert is shown.
                this.ViewState["IsCanDelete"] = false;
                this.ViewState["IsCanEdit"] = false;
                CmsManageFramework.Privilege oGMenuItemRightBLL = new CmsManageFramework.Privilege();
                oGMenuItemRightBLL.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem oCrMgtsModuleBLL = new CmsManageFramework.ModuleItem();
                oCrMgtsModuleBLL.ConnectString = SiteConfig.ConnectString;
                oCrMgtsModuleBLL.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<CmsManageFramework.Privilege> gMenuItemRightList = oGMenuItemRightBLL.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (CmsManageFramework.Privilege oGMenuItemRight in gMenuItemRightList)
                {
                    if ((oGMenuItemRight.Code & oCrMgtsModuleBLL.EffectiveCode) == 2)
                    {
                        this.ViewState["IsCanDelete"] = true;
                        this.ibtnDelete.Enabled = true;
                    }
                    if ((oGMenuItemRight.Code & oCrMgtsModuleBLL.EffectiveCode) == 4)
                    {
                        this.ibtnAdd.Enabled = true;
                        this.lbtnSave.Enabled = true;
                    }
                    if ((oGMenuItemRight.Code & oCrMgtsModuleBLL.EffectiveCode) == 8)
                    {
                        this.lbtnSave.Enabled = true;
                        this.ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Setting KeyID to 0 makes a later SaveData add a new record instead of updating one.
        /// </summary>
        private void ClearForm() 
        {
            this.KeyID = 0;
            this.txtName.Text = "";
            this.LanguageId = "";
            this.txtLanguageFlag.Text = "";
        }
        /// <summary>
        /// List reloads the grid before showing it. Edit loads the record for the current KeyID
        /// into the form. Add hides the list and clears the form so it starts empty.
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                case EnumPageMode.List:
                    this.ListData();
                    this.ListPanel.Visible = true;
                    this.EditPanel.Visible = false;
                    this.ibtnAdd.Visible = true;
                    this.ibtnDelete.Visible = true;
                    this.SearchBarStatus.Visible = true;
                    break;

                case EnumPageMode.Add:
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.ibtnDelete.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    ClearForm();
                    break;

                case EnumPageMode.Edit:
                    this.LoadData();
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.ibtnDelete.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// Deletes the single record for KeyID. Without delete rights it returns without any
        /// message.
        /// </summary>
        private void DeleteData()
        {
            if (!IsCanDelete) return;
            telveDor.Language baseObj = new telveDor.Language();
            baseObj.ConnectString = SiteConfig.ConnectString;
            if (baseObj.Delete(KeyID))
            {
                this.ControlUI(EnumPageMode.List);
            }
            else
            {
                this.Alert("删除失败");
            }
        }
        /// <summary>
        /// Deletes every checked row in one call, passing the comma-separated keys from
        /// GetSelectIds. An empty selection only raises an alert.
        /// </summary>
        private void DeleteDataBatch()
        {
            if (!IsCanDelete) return;
            telveDor.Language baseObj = new telveDor.Language();
            baseObj.ConnectString = SiteConfig.ConnectString;
            // GetSelectIds walks the grid rows on each call, so here it runs twice when something
            // is selected.
            if (this.GetSelectIds() != "")
            {
                if (baseObj.DeleteBatch(this.GetSelectIds()))
                {
                    this.ControlUI(EnumPageMode.List);
                }
                else
                {
                    this.Alert("删除信息失败！");
                }
            }
            else
            {
                this.Alert("请选中要删除的项！");
            }
        }
        /// <summary>
        /// Query returns one page of matches for the trimmed keyword, using the current sort and
        /// page settings. It fills recordTotal by ref, and the pager uses that count to work out
        /// its page links.
        /// </summary>
        private void ListData()
        {
            telveDor.Language baseObj = new telveDor.Language();
            baseObj.ConnectString = SiteConfig.ConnectString;
            int? recordTotal = 0;
            List<telveDor.Language> roleList = baseObj.Query(this.txtKeywords.Text.Trim(), this.SortExpression, this.SortDirection, PageSize, this.xPager.CurrentPageIndex, ref recordTotal);
            this.xPager.RecordCount = recordTotal.Value;
            this.gvList.DataSource = roleList;
            this.gvList.DataBind();
        }
        /// <summary>
        /// Fills the edit form from the record with key KeyID. A load exception is only logged, so
        /// the form then keeps whatever ClearForm left.
        /// </summary>
        private void LoadData()
        {
            telveDor.Language language = new telveDor.Language();
            language.ConnectString = SiteConfig.ConnectString;
            try
            {
                if (language.Load(KeyID))
                {
                    this.txtLanguageId.Text = language.LanguageId;
                    this.txtLanguageFlag.Text = language.LanguageFlag.ToString();
                    this.txtName.Text = language.Name;
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLog(ex.ToString());
            }
            // Runs even when Load failed or threw, storing whatever LanguageId the object then
            // holds.
            this.LanguageId = language.LanguageId;

        }
        /// <summary>
        /// Builds a comma-separated list of the data keys of checked rows, in grid order. If rows
        /// with keys 3, 7 and 9 are shown and 3 and 9 are checked, the result is "3,9". With
        /// nothing checked it is "".
        /// </summary>
        public string GetSelectIds()
        {
            string strSelectId = "";
            for (int iIndex = 0; iIndex < gvList.Rows.Count; iIndex++)
            {
                CheckBox cSelect = (CheckBox)gvList.Rows[iIndex].Cells[0].FindControl("chkSelect");
                if (cSelect.Checked)
                {
                    string strKey = gvList.DataKeys[iIndex].Value.ToString();
                    if (strSelectId == "")
                    {
                        strSelectId += strKey;
                    }
                    else
                    {
                        strSelectId = string.Format("{0},{1}", strSelectId, strKey);
                    }
                }
            }
            return strSelectId;
        }
        /// <summary>
        /// Validates the flag as an integer before any save. A non-numeric flag alerts and leaves
        /// the form open.
        /// </summary>
        private void SaveData()
        {
            telveDor.Language baseObj = new telveDor.Language();
            baseObj.ConnectString = SiteConfig.ConnectString;
            int languageFlag;
            if (!int.TryParse(this.txtLanguageFlag.Text, out languageFlag))
            {
                this.Alert("语言标志必须为数字！");
                return;
            }
            // KeyID 0 means the form came from Add: the new record gets the entered identifier,
            // name and flag. Otherwise the record at KeyID is updated with name and flag only.
            if (KeyID == 0)
            {
                if (baseObj.Add(this.txtLanguageId.Text, this.txtName.Text, languageFlag))
                {
                    this.ControlUI(EnumPageMode.List);
                }
                else
                {
                    this.Alert("信息保存失败！");
                }
            }
            else
            {
                if (baseObj.Update(this.KeyID, this.txtName.Text, languageFlag))
                {
                    this.ControlUI(EnumPageMode.List);
                }
                else
                {
                    this.Alert("信息保存失败！");
                }
            }
        }

        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            this.DeleteDataBatch();
        }
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            this.ControlUI(EnumPageMode.Add);
        }
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            this.ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// Command names are lower-cased, so "Edi" and "EDI" both match. CommandArgument must hold
        /// the integer key, otherwise int.Parse throws.
        /// </summary>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView gvOper = (GridView)sender;
            int iCurPageRowIndex = gvOper.EditIndex;
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    // Clearing first resets the form before the edit data for the new KeyID is
                    // loaded.
                    this.ClearForm();
                    KeyID = int.Parse(e.CommandArgument.ToString());
                    this.ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    KeyID = int.Parse(e.CommandArgument.ToString());
                    DeleteData();
                    // Reloads the list whether or not the delete ran, including when rights were
                    // missing.
                    this.ControlUI(EnumPageMode.List);
                    break;
            }
        }
        /// <summary>
        /// Moves the pager to the requested page and rebinds the grid for it.
        /// </summary>
        protected void xPager_PageChanging(Object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            this.xPager.CurrentPageIndex = e.NewPageIndex;
            this.ListData();
        }
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes the page size on the pager but keeps the current page index.
            PageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
            ListData();
        }
        /// <summary>
        /// Both language radio buttons only reload the list.
        /// </summary>
        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            this.ControlUI(EnumPageMode.List);
        }
        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            this.ControlUI(EnumPageMode.List);
        }
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // A new search always starts again from page index 1.
            this.xPager.CurrentPageIndex = 1;
            this.ListData();
        }
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }
        /// <summary>
        /// Adds a sort arrow to the header of the sorted column. Cell 0 is skipped, and only a cell
        /// whose first control's CommandArgument equals SortExpression gets the icon: up for "asc",
        /// down otherwise.
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int iCellIndex = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell table in e.Row.Cells)
                {
                    if (iCellIndex > 0 && table.HasControls())
                    {
                        LinkButton linkButton = (LinkButton)(table.Controls[0]);
                        if (linkButton is System.Web.UI.WebControls.LinkButton)
                        {
                            using (System.Web.UI.WebControls.Image imgIcon = new System.Web.UI.WebControls.Image())
                            {
                                if (this.SortDirection == "asc")
                                {
                                    imgIcon.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    imgIcon.ImageUrl = "./images/ArrowDown.gif";
                                }
                                if (this.SortExpression == linkButton.CommandArgument)
                                {
                                    table.Controls.Add(new LiteralControl(" "));
                                    table.Controls.Add(imgIcon);
                                }
                            }
                        }
                    }
                    iCellIndex++;
                }
            }
        }
        public string SortExpression
        {
            get
            {
                // Defaults to an empty string, so no header arrow matches until a sort has been
                // chosen.
                return (this.ViewState["SortExpression"] != null) ? this.ViewState["SortExpression"].ToString() : "";
            }
            set
            {
                this.ViewState["SortExpression"] = value;
            }
        }
        public string SortDirection
        {
            get
            {
                return (this.ViewState["SortDirection"] != null) ? this.ViewState["SortDirection"].ToString() : "asc";
            }
            set
            {
                this.ViewState["SortDirection"] = value;
            }
        }
        /// <summary>
        /// The direction flips on every sort event. When the current direction is "asc", an
        /// Ascending event matches it and toggles it, and a Descending event sets it directly, so
        /// both give "desc". From "desc" both give "asc". The direction is not reset when the sort
        /// column changes.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            string Direction = (direction == "Ascending") ? "asc" : "desc";
            if (SortDirection == Direction)
            {
                SortDirection = (SortDirection == "asc") ? "desc" : "asc";
            }
            else
            {
                SortDirection = Direction;
            }
            SortExpression = expression;
            ListData();
        }
        /// <summary>
        /// Page size lives only on the pager control, so ListData and the page-size list both read
        /// and write it there.
        /// </summary>
        public int PageSize
        {
            set { this.xPager.PageSize = value; }
            get { return this.xPager.PageSize; }
        }

    }
}
