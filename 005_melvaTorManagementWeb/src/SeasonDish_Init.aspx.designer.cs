namespace melvaTorManagementWeb
{
    public partial class SeasonDishInit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
