namespace melvaTorManagementWeb
{
    public partial class GuestViewSetUp
    {
        protected global::System.Web.UI.WebControls.ImageButton ibtnAdd;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ListPanel;
        protected global::System.Web.UI.WebControls.GridView gvViewSetUp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;
        protected global::System.Web.UI.WebControls.Label lblOperateMode;
        protected global::System.Web.UI.WebControls.TextBox txtname;
        protected global::System.Web.UI.WebControls.TextBox txtprepicture;
        protected global::CuteWebUI.UploadPersistedFile xPrepictureUpload;
        protected global::System.Web.UI.WebControls.Label lblPrepicture;
        protected global::System.Web.UI.WebControls.TextBox txtdescription;
        protected global::System.Web.UI.WebControls.TextBox txtpsdPictrue;
        protected global::CuteWebUI.UploadPersistedFile xPsdPictureUpload;
        protected global::System.Web.UI.WebControls.Label lblPsdPicture;
        protected global::System.Web.UI.WebControls.TextBox txtselfPicture;
        protected global::CuteWebUI.UploadPersistedFile xselfPictureUpload;
        protected global::System.Web.UI.WebControls.Label lblselfPicture;
        protected global::System.Web.UI.WebControls.Button lbtnSave;
        protected global::System.Web.UI.WebControls.Button lbtnCancel;
    }
}
