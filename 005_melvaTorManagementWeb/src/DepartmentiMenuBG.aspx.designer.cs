namespace melvaTorManagementWeb
{
    public partial class DepartmentiMenuBG
    {
        protected global::System.Web.UI.WebControls.Literal ltPictureUrl;
        protected global::CuteWebUI.UploadPersistedFile xPictureUrlUpload;
    }
}
