/*
 * A login page for the management site. On the first request it binds a repeater with up to 14
 * top-level departments. The image button checks a captcha held in session, then checks the user
 * name and an MD5 hash of the password through Employee. On success it copies the employee's
 * identity into UserState and redirects to Default.aspx. Any failure or exception is reported
 * through Alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using telveDor;
using CmsManageFramework;

namespace melvaTorManagementWeb
{
    public class Cloud : PageBase
    {
        protected HtmlForm form1;
        protected HtmlInputText txtName;
        protected HtmlInputPassword txtPwd;
        protected HtmlInputText txtYz;
        protected ImageButton imgBtnLogin;
        protected Repeater repList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // bind runs only on the initial request, not on the login postback raised by
            // imgBtnLogin.
            if (!IsPostBack)
            {
                bind();

            }
        }

        protected void imgBtnLogin_Click(object sender, ImageClickEventArgs e)
        {

            try
            {
                Employee _employee = new Employee();
                _employee.ConnectString = SiteConfig.ConnectString;
                string msg = "";
                // The expected captcha is taken out of session before the comparison, so each
                // stored code can be matched once; a second try finds no entry and compares
                // against null.
                string checkCode = Session["CheckCode"] as string;
                Session.Remove("CheckCode");
                if (txtYz.Value == checkCode)
                {

                    // The password is hashed with Md5.MD5 before Login sees it, so stored
                    // credentials are compared as hashes; after a successful Login the Employee
                    // instance carries the id, name and department values copied below.
                    if (_employee.Login(txtName.Value, E0571.Framework.Security.Md5.MD5(txtPwd.Value)))
                    {


                        UserState.AdminID = _employee.EmployeeId;
                        UserState.AdminName = _employee.Name;
                        UserState.DepartmentID = _employee.DepartmentID;
                   UserState.DepartID = _employee.Department.ID;
                        // Passing false for endResponse lets execution continue, so LanguageID is
                        // still set to the site default after the redirect is queued.
                        this.Page.Response.Redirect("Default.aspx", false);
                        LanguageID = SiteConfig.DefaultLanguageID;
                    }
                    else
                    {
                        msg = _employee.ErrorMessage;
                        Alert(msg);
                    }
                }
                else
                {
                    Alert("验证码输入错误");

                }
            }
            catch (Exception ex)
            {

                Alert(ex.Message);
            }
        }


        /// <summary>
        /// Reads a request cookie when the browser reports cookie support, otherwise falls back to
        /// a session entry under the same key; both paths return string.Empty when nothing is
        /// stored.
        /// </summary>
        public static string GetCookieValue(string strCookName)
        {
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                //获取Cookie
                if (!(HttpContext.Current.Request.Cookies[strCookName] == null))
                {
                    return HttpContext.Current.Request.Cookies[strCookName].Value;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                if (HttpContext.Current.Session[strCookName] != null)
                {
                    return HttpContext.Current.Session[strCookName].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        public void bind()
        {
            Department department = new Department();
            department.ConnectString = SiteConfig.ConnectString;
            // Keeps only departments with no parent or an empty-Guid parent whose name does not
            // contain the literal 测试, newest CheckInTime first.
            var departlist = department.List(LanguageID).Where(x => (!x.ParentID.HasValue || x.ParentID == Guid.Empty) && x.Name.Contains("测试") == false).OrderByDescending(c => c.CheckInTime);
            if (departlist == null)
            {
                this.repList.DataSource = null;
            }
            else
            {
                // At most 14 departments are shown, e.g. 20 matches bind only the 14 most recent.
                this.repList.DataSource = departlist.Take(14);
                this.repList.DataBind();
            }
        }
    }
}
