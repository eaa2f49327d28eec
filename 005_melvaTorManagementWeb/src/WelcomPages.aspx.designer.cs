namespace melvaTorManagementWeb
{
    public partial class WelcomePages
    {
        protected global::System.Web.UI.WebControls.ImageButton ibtnAdd;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchBarStatus;
        protected global::System.Web.UI.WebControls.ImageButton ibtnSearch;
        protected global::System.Web.UI.WebControls.TextBox txtKeywords;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ListPanel;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::Wuqi.Webdiyer.AspNetPager xPager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;
        protected global::System.Web.UI.WebControls.Label lblOperateMode;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtNameX;
        protected global::System.Web.UI.WebControls.TextBox txtNameY;
        protected global::Karpach.WebControls.ColorPicker cpWelWordsColor;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtWelComePhoto;
        protected global::Telerik.Web.UI.RadDatePicker StartTime;
        protected global::Telerik.Web.UI.RadDatePicker EndTime;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.TextBox txtContentX;
        protected global::System.Web.UI.WebControls.TextBox txtContentY;
        protected global::Karpach.WebControls.ColorPicker cpWelContentColor;
        protected global::System.Web.UI.WebControls.Button lbtnSave;
        protected global::System.Web.UI.WebControls.Button lbtnCancel;
    }
}
