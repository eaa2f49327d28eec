namespace melvaTorManagementWeb
{
    public partial class PublicCigarette
    {
        protected global::System.Web.UI.WebControls.ImageButton ibtnDelete;
        protected global::System.Web.UI.WebControls.ImageButton ibtnAdd;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchBarStatus;
        protected global::System.Web.UI.WebControls.ImageButton ibtnSearch;
        protected global::System.Web.UI.WebControls.TextBox txtKeywords;
        protected global::System.Web.UI.WebControls.DropDownList drProductType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ListPanel;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::Wuqi.Webdiyer.AspNetPager xPager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;
        protected global::System.Web.UI.WebControls.Label lblOperateMode;
        protected global::System.Web.UI.WebControls.TextBox txtDepartmentPrice;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtDepartmentRecommend;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtSaleStatus;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrderNo;
        protected global::System.Web.UI.WebControls.Button lbtnSave;
        protected global::System.Web.UI.WebControls.Button lbtnCancel;
    }
}
