namespace melvaTorManagementWeb.InitData
{
    public partial class InitExcel
    {
        protected global::System.Web.UI.WebControls.TextBox ExcelId;

        protected global::System.Web.UI.WebControls.FileUpload FileUploadExcelDish;

        protected global::System.Web.UI.WebControls.Button UploadExcelDishBtn;

        protected global::System.Web.UI.WebControls.FileUpload FileUploadExcelDrink;

        protected global::System.Web.UI.WebControls.Button UploadExcelDrinkBtn;

        protected global::System.Web.UI.WebControls.FileUpload FileUploadExcelSeason;

        protected global::System.Web.UI.WebControls.Button UploadExcelSeasonBtn;
    }
}
