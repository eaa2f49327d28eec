namespace melvaTorManagementWeb
{
    public partial class DishPicture
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;

        protected global::System.Web.UI.WebControls.Label lblProductName;

        protected global::System.Web.UI.WebControls.RadioButtonList rblPriceDisplayPosition;

        protected global::Karpach.WebControls.ColorPicker cpPriceDisplayColor;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPreviewDish;

        protected global::System.Web.UI.WebControls.Image ImgDish;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDishTop;

        protected global::System.Web.UI.WebControls.Image ImgDishTop;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDishBottom;

        protected global::System.Web.UI.WebControls.Image ImgDishBottom;

        protected global::CuteWebUI.UploadPersistedFile xDishPictureUpload;

        protected global::System.Web.UI.WebControls.Label lblDishPicture;

        protected global::System.Web.UI.WebControls.ImageButton ibtnDeleteDishPicture;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl detailPanel;

        protected global::CuteWebUI.UploadPersistedFile xDishPictureDetailUpload;

        protected global::System.Web.UI.WebControls.Label lblDishPictureDetail;

        protected global::CuteWebUI.UploadPersistedFile xDishPictureNameCnUpload;

        protected global::System.Web.UI.WebControls.Label lblDishPictureNameCn;

        protected global::CuteWebUI.UploadPersistedFile xDishPictureNameEnUpload;

        protected global::System.Web.UI.WebControls.Label lblDishPictureNameEn;

        protected global::CuteWebUI.UploadPersistedFile xProductAudioUpload;

        protected global::System.Web.UI.WebControls.Button btnDeleteAudio;

        protected global::CuteWebUI.UploadPersistedFile xProductVideoUpload;

        protected global::System.Web.UI.WebControls.Button btnDeleteVideo;

        protected global::System.Web.UI.WebControls.Button lbtnSave;

        protected global::System.Web.UI.WebControls.Button lbtnCancel;
    }
}
