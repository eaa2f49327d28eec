/*
 * Runs an employee admin page that switches between a paged, sortable list and an edit form for
 * adding or changing one employee. The page's ViewState holds the selected employee id and the
 * sort column and direction. The pager control holds the page size. Grid and button events set
 * that state first and then call ControlUI, which either reloads the list or fills and shows the
 * form. On save, the password is checked or chosen, the employee is added or updated, and the role
 * chosen in the role dropdown is then written for that employee.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using E0571.Framework.Security;
using System.Collections.Generic;
using System.Web.UI.WebControls.Expressions;

namespace melvaTorManagementWeb
{
    public partial class EmployeeManager : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // First load only: everything below fills the controls once, and later postbacks
                // rely on ViewState to keep them.
                PageState.SetPageState(this.Request.Url.ToString());
                GetLanguageId();
                // InitForm must run before anything reads EmployeeID, because the getter builds a
                // Guid from ViewState and has nothing to read until a value is stored.
                InitForm();
                this.InitRoleData();
                this.ControlUI(EnumPageMode.List);
                // Departments are bound after the list is shown, which is enough because only the
                // edit form uses this dropdown. LoadData needs these items to be present before it
                // can select a department.
                DepartmentBind();
            }
        }
        #region  变更记录检索
        /// <summary>
        /// The id is kept as a string in ViewState so it survives postbacks. Guid.Empty means the
        /// form is adding a new employee, and any other value means an existing employee is being
        /// edited.
        /// </summary>
        public Guid EmployeeID
        {
            set { this.ViewState["tempEmployeeID"] = value.ToString(); }
            get { return new Guid(this.ViewState["tempEmployeeID"].ToString()); }
        }
       #endregion
        /// <summary>
        /// Starts the department tree walk from the root list, which the null parent argument
        /// selects. The dropdown is cleared first so repeated binds don't add the items twice.
        /// </summary>
        private void DepartmentBind()
        {
            telveDor.Department svrObj = new telveDor.Department();
            svrObj.ConnectString = SiteConfig.ConnectString;
            List<telveDor.viewDepartment> vDepartments = svrObj.List(null, SiteConfig.DefaultLanguageID,UserState.AdminID);
            this.ddlDepartment.Items.Clear();
            DepartmentRecursion(vDepartments);
        }
        /// <summary>
        /// Adds the departments in depth-first order, so each department is followed directly by
        /// its children. Each department costs one extra List query to fetch its children, and the
        /// walk stops at departments whose list comes back null or empty.
        /// </summary>
        private void DepartmentRecursion(List<telveDor.viewDepartment> vDepartments)
        {
            if (vDepartments != null && vDepartments.Count() != 0)
            {
                for (int i = 0; i < vDepartments.Count; i++)
                {
                    telveDor.viewDepartment vDepartment = vDepartments[i];
                    // The depth comes from the path length with the dots removed, at five
                    // characters per level. For example, "00001.00002" gives 10 characters, which
                    // is level 2.
                    int vDepartmentLen = vDepartment.GlobalPath.Replace(".", "").Length;
                    //当层级为第一级菜单时，不显示前向字符，否则，显示组合的前向字符
                    if (vDepartmentLen == 5)
                    {
                        this.ddlDepartment.Items.Add(new ListItem(vDepartment.Name, vDepartment.DepartmentID.ToString()));
                    }
                    else
                    {
                        //根据层级深度，将前向字符串作一个组合，拼入菜单名称     
                        string takeStr = "";
                        // Adds one "===" for each level below the top. A path of length 10 gives
                        // 10/5-1 = 1 repetition, and a path of length 15 gives 2.
                        for (int j = 0; j < (vDepartmentLen / 5 - 1); j++)
                        {
                            takeStr += "===";
                        }
                        this.ddlDepartment.Items.Add(new ListItem(takeStr + vDepartment.Name, vDepartment.DepartmentID.ToString()));
                    }
                    telveDor.Department svrObj = new telveDor.Department();
                    svrObj.ConnectString = SiteConfig.ConnectString;
                    List<telveDor.viewDepartment> vSubDepartments = svrObj.List(vDepartment.DepartmentID, SiteConfig.DefaultLanguageID, UserState.AdminID);

                    DepartmentRecursion(vSubDepartments);
                }
            }
        }
        
        private void DeleteData()
        {
            telveDor.Employee empObj = new telveDor.Employee();
            empObj.ConnectString = SiteConfig.ConnectString;
            // If the delete fails, the page shows an alert and the list is not refreshed here.
            if (empObj.Delete(this.EmployeeID))
            {
                this.ControlUI(EnumPageMode.List);
            }
            else
            {
                this.Alert("删除信息失败！");
            }
        }
        private void ListData()
        {
            telveDor.Employee empObj = new telveDor.Employee();
            empObj.ConnectString = SiteConfig.ConnectString;
            // Query fills recordTotal by ref with the total number of matching rows, and the pager
            // uses that total to work out how many pages there are.
            int? recordTotal = 0;
            // The results are filtered by the keyword box and the current user's department, and
            // are sorted and paged from ViewState and the pager.
            List<telveDor.Employee> roleList = empObj.Query(this.txtKeywords.Text, this.SortExpression, this.SortDirection, this.PageSize, this.xPager.CurrentPageIndex, ref recordTotal, UserState.DepartmentID);
            this.xPager.RecordCount = recordTotal.Value;
            this.gvList.DataSource = roleList;
            this.gvList.DataBind();
        }
        private void LoadData()
        {
            try
            {
                telveDor.Employee empObj = new telveDor.Employee();
                empObj.ConnectString = SiteConfig.ConnectString;
                if (empObj.Load(this.EmployeeID))
                {
                    // Stores the id the record returned, so the id the page holds matches the
                    // loaded record.
                    this.EmployeeID = empObj.EmployeeId;
                    this.txtName.Text = empObj.Name;
                    this.txtWorkNo.Text = empObj.WorkNo;
                    if (empObj.Gender == null || empObj.Gender.ToString() == "")
                    {
                        // An empty or missing gender falls back to a fixed list value, so
                        // SelectedValue always matches an existing item.
                        this.rblGender.SelectedValue = "男";
                    }
                    else
                    {
                        this.rblGender.SelectedValue = empObj.Gender;
                    }
                    this.txtTitle.Text = empObj.Title;
                    this.txtConfirmCode.Text = empObj.ConfirmCode;
                    // Setting SelectedValue throws if the department id is not in the dropdown,
                    // and the catch below reports that as a load error.
                    this.ddlDepartment.SelectedValue = empObj.DepartmentID.ToString();
                    
                    // Removes the "===" depth prefix from the selected item so the edit form shows
                    // the plain name. The dropdown is disabled in Edit mode, so the department
                    // can't be changed from here.
                    this.ddlDepartment.SelectedItem.Text = this.ddlDepartment.SelectedItem.Text.Replace("===", "");

                    empObj.GetRoleId(empObj.EmployeeId);
                    // A Guid of all zeros means the employee has no role assigned. In that case
                    // the form preselects the role of the signed-in admin.
                    if (empObj.GetRoleId(empObj.EmployeeId) == new Guid())
                    {
                        this.ddlRole.SelectedValue = empObj.GetRoleId(UserState.AdminID).ToString();
                    }
                    else
                    {
                        this.ddlRole.SelectedValue = empObj.GetRoleId(empObj.EmployeeId).ToString();
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Alert("读取职员信息错误：" + ex.Message);
            }
        }
        /// <summary>
        /// Looks up a department's name for the default language, with one database call per call.
        /// It returns an empty string when the load fails.
        /// </summary>
        protected string GetDepartmentName(Guid departmentId)
        {
            telveDor.Department svrObj = new telveDor.Department();
            telveDor.viewDepartment vDeprt = new telveDor.viewDepartment();
            svrObj.ConnectString = SiteConfig.ConnectString;
            if (svrObj.Load(departmentId, SiteConfig.DefaultLanguageID, ref vDeprt))
            {
                return vDeprt.Name;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Returns the role name linked to the employee, or an empty string if no role is found.
        /// Each call makes one database call.
        /// </summary>
        protected string GetRoleName(Guid employeeId)
        {
            CmsManageFramework.Role svrObj = new CmsManageFramework.Role();
            svrObj.ConnectString = SiteConfig.ConnectString;
            if (svrObj.LoadByEmployeeId(employeeId))
            {
                return svrObj.Name;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Decides which password hash to save and passes it back through the ref argument. It
        /// returns false after an alert if the input is rejected.
        /// </summary>
        private bool OperatePassWord(ref string passWord)
        {
            // A new employee must fill in both password fields and the two must match.
            if (this.EmployeeID == Guid.Empty)
            {
                if (this.txtPassword.Text == "" || this.txtPassword2.Text == "")
                {
                    Alert("请输入密码和确认密码!");
                    return false;
                }
                // The match test compares the trimmed text, but the hash is taken from the
                // untrimmed text. For example, "abc " and "abc" pass the test, and the hash is
                // then made from "abc ".
                if (this.txtPassword.Text.Trim() != this.txtPassword2.Text.Trim())
                {
                    Alert("两次输入密码不匹配!");
                    return false;
                }
                passWord = Md5.MD5(this.txtPassword.Text);
                return true;
            }
            else
            {
                if (this.txtPassword.Text.Trim() != this.txtPassword2.Text.Trim())
                {
                    Alert("两次输入密码不匹配!");
                    return false;
                }
                // When editing, leaving both fields blank keeps the stored hash, so the password
                // stays unchanged.
                if (this.txtPassword.Text.Trim() == "" && this.txtPassword2.Text.Trim() == "")
                {
                    telveDor.Employee empObj = new telveDor.Employee();
                    empObj.ConnectString = SiteConfig.ConnectString;
                    if (empObj.Load(this.EmployeeID))
                    {
                        passWord = empObj.PassHash;
                    }
                    else
                    {
                        passWord = "123";
                    }
                    return true;
                }
                else
                {
                    passWord = Md5.MD5(this.txtPassword.Text);
                    return true;
                }
            }
        }
        private void SaveData()
        {
            try
            {
                string passWord = "";
                // Validation comes before any database work, so a rejected password leaves the
                // data untouched.
                bool rtValue = this.OperatePassWord(ref passWord);
                if (rtValue == false)
                {
                    return;
                }
                telveDor.Employee empObj = new telveDor.Employee();
                empObj.ConnectString = SiteConfig.ConnectString;

                // The add or update path is chosen by whether EmployeeID is empty. InitForm
                // empties it, and RowEditing sets it.
                if (this.EmployeeID == Guid.Empty)
                {
                    // Add fills this id by ref with the new employee's key, and the page adopts it
                    // so the role update below can target the new row.
                    Guid? addId = new Guid();
                    if (empObj.Add(ref addId, txtWorkNo.Text, this.rblGender.SelectedValue, txtTitle.Text, passWord, txtName.Text, txtConfirmCode.Text, new Guid(ddlDepartment.SelectedValue.ToString())))
                    {
                        this.EmployeeID = new Guid(addId.ToString());
                        this.ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        this.Alert("信息添加失败！");
                    }
                }
                else
                {
                    // The update does not pass a department, which matches the department dropdown
                    // being locked in Edit mode.
                    if (empObj.Update(this.EmployeeID, txtWorkNo.Text, this.rblGender.SelectedValue, txtTitle.Text, passWord, txtName.Text, txtConfirmCode.Text))
                    {
                        this.ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        this.Alert("信息修改失败！");
                    }
                }

                // Runs after either branch and uses whatever EmployeeID holds at that point. After
                // a successful add, that is the new id.
                CmsManageFramework.UserRole oCmsManageFramework = new CmsManageFramework.UserRole();
                oCmsManageFramework.ConnectString = SiteConfig.ConnectString;
                // The selected role value must parse as a Guid. If it doesn't, the catch turns the
                // exception into an alert.
                oCmsManageFramework.Update(this.EmployeeID, new Guid(this.ddlRole.SelectedValue));
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        private void InitForm()
        {
            // Resetting the id to empty switches the next save to the add path.
            this.EmployeeID = Guid.Empty;
            this.txtName.Text = "";
            this.txtPassword.Text = "";
            this.txtPassword2.Text = "";
            this.txtWorkNo.Text = "";
            this.txtTitle.Text = "";
            this.txtConfirmCode.Text = "";
        }
        private void InitRoleData()
        {
            try
            {
                CmsManageFramework.Role svrObj = new CmsManageFramework.Role();
                svrObj.ConnectString = SiteConfig.ConnectString;
                List<CmsManageFramework.Role> vRoles = svrObj.List();

                this.ddlRole.DataSource = vRoles;
                this.ddlRole.DataTextField = "Name";
                this.ddlRole.DataValueField = "RoleID";
                this.ddlRole.DataBind();
            }
            catch (Exception ex)
            {
                this.Alert(ex.Message);
            }
        }
        /// <summary>
        /// Each mode sets which panel is visible. List mode reloads the grid every time, and Edit
        /// mode loads the employee that EmployeeID points to before showing the form.
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                case EnumPageMode.List:
                    this.ListData();
                    this.ListPanel.Visible = true;
                    this.EditPanel.Visible = false;
                    this.SearchBarStatus.Visible = true;
                    break;

                case EnumPageMode.Add:
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.SearchBarStatus.Visible = false;
                    // Adding is the only mode that lets the department be chosen.
                    this.ddlDepartment.Enabled = true;
                    InitForm();
                    break;

                case EnumPageMode.Edit:
                    // The caller must set EmployeeID before switching to Edit mode.
                    this.LoadData();
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.SearchBarStatus.Visible = false;
                    this.ddlDepartment.Enabled = false;
                    break;
            }
        }
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            this.ControlUI(EnumPageMode.Add);
        }
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            this.ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// Joins the DataKey values of the checked rows with no separator between them. It returns
        /// an empty string when no row is checked.
        /// </summary>
        public string GetSelectIds()
        {
            string strSelectId = "";
            for (int iIndex = 0; iIndex < gvList.Rows.Count; iIndex++)
            {
                // Expects the first cell of each row to hold a CheckBox with this id. The cast
                // throws if that cell doesn't have one.
                CheckBox cSelect = (CheckBox)gvList.Rows[iIndex].Cells[0].FindControl("chkSelect");
                if (cSelect.Checked)
                {
                    string strKey = gvList.DataKeys[iIndex].Value.ToString();
                    strSelectId += strKey;
                }
            }
            return strSelectId;
        }
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "del":
                    // The row's CommandArgument must be a Guid string, or Parse throws.
                    this.EmployeeID = Guid.Parse(e.CommandArgument.ToString());
                    this.DeleteData();
                    this.ControlUI(EnumPageMode.List);
                    break;
            }
        }
        protected void gvList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Uses the grid's DataKeys for the row being edited instead of the command argument.
            this.EmployeeID = Guid.Parse(gvList.DataKeys[e.NewEditIndex].Value.ToString());
            this.ControlUI(EnumPageMode.Edit);
        }
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The page sorts the data itself through Sort, rather than letting the grid sort it.
            this.Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int iCellIndex = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell table in e.Row.Cells)
                {
                    // Cell 0 is skipped because it holds the selection checkbox and not a sort
                    // link.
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
                                // The arrow image is added only to the header whose link argument
                                // matches the current sort column.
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
        protected void xPager_PageChanging(Object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The new page index must be set before the reload, because ListData reads
            // CurrentPageIndex.
            this.xPager.CurrentPageIndex = e.NewPageIndex;
            this.ListData();
        }
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The dropdown's values must be integers, or Parse throws. The new size takes effect
            // on the next ListData call.
            this.PageSize = int.Parse(this.ddlPageSize.SelectedValue.ToString());
            this.ListData();
        }
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        public string SortExpression
        {
            get
            {
                // With no value stored, the sort expression is empty, which ListData passes on as
                // is.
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
                // With no value stored, the direction is "asc", so the first header arrow points
                // up.
                return (this.ViewState["SortDirection"] != null) ? this.ViewState["SortDirection"].ToString() : "asc";
            }
            set
            {
                this.ViewState["SortDirection"] = value;
            }
        }
        /// <summary>
        /// Alternates the stored direction because the grid does not track direction itself here.
        /// If the stored value equals the direction the grid reports, the stored value flips. For
        /// example, stored "asc" and a reported "Ascending" become "desc". Otherwise the reported
        /// direction is taken.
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
            // Changing the column does not reset the page index, so the list reloads at the
            // current page.
            SortExpression = expression;
            ListData();
        }
        /// <summary>
        /// The size is stored on the pager itself, so it lasts as long as the pager keeps its own
        /// state.
        /// </summary>
        public int PageSize
        {
            set { this.xPager.PageSize = value; }
            get { return this.xPager.PageSize; }
        }
    }
}
