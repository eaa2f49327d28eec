namespace melvaTorManagementWeb
{
    public partial class DrinkInit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
