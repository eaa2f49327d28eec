namespace melvaTorManagementWeb
{
    public partial class RoleInfo
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlModel;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.WebControls.ListView lvDataList;
        protected global::Wuqi.Webdiyer.AspNetPager xPager;
    }
}
