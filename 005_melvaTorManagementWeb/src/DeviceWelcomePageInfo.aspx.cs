/*
 * Lists the devices of the signed-in user's department for one welcome page, whose id comes from
 * the "id" query string, and lets each device be linked to or unlinked from that page. BindDevice
 * fetches one keyword-filtered page of devices and feeds both the pager and the list. Row binding
 * then builds a checkbox per device, ticked when the link already exists. Clicking a checkbox runs
 * client script that reaches the static UpdateDeviceWelcomePage page method, which changes the
 * link without a postback. The first request binds once, and searching and paging rebind through
 * the same BindDevice path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using telveDor;

namespace melvaTorManagementWeb
{
    public class DeviceWelcomePageInfo : PageBase
    {
        protected HtmlForm form1;
        protected TextBox txtKeyword;
        protected ImageButton ibtnSearch;
        protected HtmlGenericControl ListPanel;
        protected ListView lvDevice;
        protected Wuqi.Webdiyer.AspNetPager xPager;

        /// <summary>
        /// 欢迎页ID
        /// </summary>
        protected Guid WelcomePageID
        {
            // Read fresh from the query string on every access, including once per row during
            // binding. A missing or empty id sends the browser to WelcomePhoto.aspx. A value that
            // is not a GUID makes the constructor throw, and any caught exception is thrown again
            // as a plain Exception carrying only the message.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                    {
                        return new Guid(Request.QueryString["id"]);
                    }
                    else
                    {
                        Response.Redirect("WelcomePhoto.aspx");
                        return Guid.Empty;
                    }
                }
                catch(Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this first bind; the search and paging handlers call BindDevice
            // themselves.
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                GetLanguageId();
                BindDevice();
            }
        }

        #region 方法

        /// <summary>
        /// 绑定Device
        /// </summary>
        protected void BindDevice()
        {
            try
            {
                Device DeviceDAL = new Device() { ConnectString = SiteConfig.ConnectString };
                int totalrecord = 0;
                List<Device> DeviceList = new List<Device>();
                // The DAL filters by the user's department, this welcome page and the trimmed
                // keyword. It returns only the page at the pager's current index and size, and
                // writes the total match count into totalrecord through ref.
                DeviceList = DeviceDAL.ListDeviceByDepartment(UserState.DepartmentID, WelcomePageID, this.txtKeyword.Text.Trim(), this.xPager.PageSize, this.xPager.CurrentPageIndex, ref totalrecord);
                // The pager needs the full count, not the length of this page, to work out its
                // page links; for example, 45 matches at 10 per page gives 5 pages.
                this.xPager.RecordCount = totalrecord;
                this.lvDevice.DataSource = DeviceList;
                this.lvDevice.DataBind();
            }
            catch(Exception e)
            {
                // Data errors are shown to the user as an alert instead of failing the request.
                Alert(e.Message);
            }
        }
        /// <summary>
        /// Device类型
        /// </summary>
        public string DeviceType(object type)
        {
            string result = "未知类型";
            if (type != null)
            {
                // Values 1 to 4 map to device names, while any other number, or a null, keeps the
                // fallback label. Convert.ToInt32 also accepts numeric strings, so "3" gives
                // "iPhone", while a non-numeric string throws here.
                int num = Convert.ToInt32(type);
                switch (num)
                {
                    case 1:
                        result = "iPad";
                        break;
                    case 2:
                        result = "iPod Touch";
                        break;
                    case 3:
                        result = "iPhone";
                        break;
                    case 4:
                        result = "模拟器";
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 更新欢迎页
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static bool UpdateDeviceWelcomePage(bool selected, Guid deviceId, Guid welcomePageId)
        {
            try
            {
                DeviceWelcomePage DeviceWelcomePageDAL = new DeviceWelcomePage() { ConnectString = SiteConfig.ConnectString };
                Device DeviceDAL = new Device() { ConnectString = SiteConfig.ConnectString };
                // Refuses the change unless an admin is signed in (session is enabled for this
                // method), the device id sent by the browser loads, and that device belongs to the
                // caller's department.
                if (UserState.AdminID == Guid.Empty || !DeviceDAL.Load(deviceId) || DeviceDAL.DepartmentID != UserState.DepartmentID) return false;
                // The checkbox state picks the action: unchecked removes the device–welcome page
                // link and checked adds it. The return value is whatever the DAL reports.
                switch (selected)
                {
                    //如果没有选中
                    case false: 
                        return (DeviceWelcomePageDAL.Delete(deviceId, welcomePageId)) ? true : false;
                    //如果选中
                    case true: 
                        return (DeviceWelcomePageDAL.Add(deviceId, welcomePageId)) ? true : false;
                    default: 
                        return false;
                }
            }
            catch(Exception e)
            {
                // Errors reach the calling script as a new exception that keeps only the original
                // message.
                throw new Exception(e.Message);
            }
        }

        #endregion

        protected void lvDevice_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                DeviceWelcomePage dwDAL = new DeviceWelcomePage() { ConnectString = SiteConfig.ConnectString };
                Device device = (Device)((ListViewDataItem)e.Item).DataItem;
                CheckBoxList cbxItem = (CheckBoxList)e.Item.FindControl("chkselect");
                // The item has empty text and carries the device id as its value, and each row's
                // CheckBoxList gets just this one item.
                ListItem li = new ListItem("", device.DeviceId.ToString());
                // The onclick passes the checkbox's new state, this device's id and the page's
                // welcome page id to the client function UpdateDeviceWelcomePage.
                li.Attributes.Add("onclick", string.Format("javascript:UpdateDeviceWelcomePage(this.checked,'{0}','{1}');",device.DeviceId,WelcomePageID));
                li.Attributes.Add("class", "checkboxitem");
                // One lookup per row sets the initial tick, so the checkbox shows whether the link
                // already exists.
                if (dwDAL.CheckIfExist(device.DeviceId, WelcomePageID))
                {
                    li.Selected = true;
                }
                cbxItem.Items.Add(li);
            }
        }

        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The new index must be set first, because BindDevice reads CurrentPageIndex when it
            // queries.
            this.xPager.CurrentPageIndex = e.NewPageIndex;
            BindDevice();
        }

        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Rebinding picks up the current keyword but keeps the current page index.
            BindDevice();
        }
    }
}
