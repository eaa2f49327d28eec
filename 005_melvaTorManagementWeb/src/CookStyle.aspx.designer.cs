namespace melvaTorManagementWeb
{
    public partial class CookStylePage
    {
        protected global::System.Web.UI.WebControls.ImageButton ibtnAdd;
        protected global::System.Web.UI.WebControls.ImageButton imgbtnReturn;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchBarStatus;
        protected global::System.Web.UI.WebControls.ImageButton ibtnSearch;
        protected global::System.Web.UI.WebControls.TextBox txtKeywords;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ListPanel;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::Wuqi.Webdiyer.AspNetPager xPager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;
        protected global::System.Web.UI.WebControls.Label lblOperateMode;
        protected global::System.Web.UI.WebControls.DropDownList ddlMenuBook;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrderNo;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.TextBox txtComment;
        protected global::CuteWebUI.UploadPersistedFile xTitleImageUpload;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TitleImagePreview;
        protected global::System.Web.UI.HtmlControls.HtmlImage TitleImage;
        protected global::System.Web.UI.WebControls.Label lblTitleImage;
        protected global::CuteWebUI.UploadPersistedFile xMenuImageUpload;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuImagePreview;
        protected global::System.Web.UI.HtmlControls.HtmlImage MenuImage;
        protected global::System.Web.UI.WebControls.Label lblMenuImage;
        protected global::System.Web.UI.WebControls.Button lbtnSave;
        protected global::System.Web.UI.WebControls.Button lbtnCancel;
    }
}
