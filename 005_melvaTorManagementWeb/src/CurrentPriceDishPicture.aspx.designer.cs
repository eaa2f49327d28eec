namespace melvaTorManagementWeb
{
    public partial class CurrentPriceDishPicture
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;
        protected global::System.Web.UI.WebControls.Label lblProductName;
        protected global::CuteWebUI.UploadPersistedFile xDishPictureUpload;
        protected global::System.Web.UI.WebControls.Label lblDishPicture;
        protected global::CuteWebUI.UploadPersistedFile xDishPictureDetailUpload;
        protected global::System.Web.UI.WebControls.Label lblDishPictureDetail;
        protected global::CuteWebUI.UploadPersistedFile xProductAudioUpload;
        protected global::System.Web.UI.WebControls.Button btnDeleteAudio;
        protected global::CuteWebUI.UploadPersistedFile xProductVideoUpload;
        protected global::System.Web.UI.WebControls.Button btnDeleteVideo;
        protected global::System.Web.UI.WebControls.Button lbtnSave;
        protected global::System.Web.UI.WebControls.Button lbtnCancel;
    }
}
