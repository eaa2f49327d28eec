namespace melvaTorManagementWeb
{
    public partial class MenuBooks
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
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RadioButtonList rblOrderNo;
        protected global::CuteWebUI.UploadPersistedFile xPictureUrlUpload;
        protected global::System.Web.UI.WebControls.Label lblPictureUrl;
        protected global::CuteWebUI.UploadPersistedFile xPictureUrlUploadT;
        protected global::System.Web.UI.WebControls.Label lblPictureUrlT;
        protected global::CuteWebUI.UploadPersistedFile xPictureUrlUploadC;
        protected global::System.Web.UI.WebControls.Label lblPictureUrlC;
        protected global::CuteWebUI.UploadPersistedFile xPictureUrlUploadF;
        protected global::System.Web.UI.WebControls.Label lblPictureUrlF;
        protected global::CuteWebUI.UploadPersistedFile xPictureUrlUploadL;
        protected global::System.Web.UI.WebControls.Label lblPictureUrlL;
        protected global::System.Web.UI.WebControls.Button lbtnSave;
        protected global::System.Web.UI.WebControls.Button lbtnCancel;
    }
}
