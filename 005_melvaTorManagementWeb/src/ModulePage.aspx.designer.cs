namespace melvaTorManagementWeb
{
    public partial class ModulePage
    {
        protected global::System.Web.UI.WebControls.ImageButton imgBtnNew;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchBarStatus;
        protected global::System.Web.UI.WebControls.ImageButton ibtnSearch;
        protected global::System.Web.UI.WebControls.TextBox txtKeywords;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ListPanel;
        protected global::System.Web.UI.WebControls.GridView gvDataList;
        protected global::Wuqi.Webdiyer.AspNetPager xPager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;
        protected global::System.Web.UI.WebControls.Label lblOperateMode;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtComment;
        protected global::System.Web.UI.WebControls.RadioButtonList rblOrderFlag;
        protected global::System.Web.UI.WebControls.TextBox txtPageUrl;
        protected global::System.Web.UI.WebControls.Button lbtnSave;
        protected global::System.Web.UI.WebControls.Button lbtnCancel;
    }
}
