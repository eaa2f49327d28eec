namespace melvaTorManagementWeb.InitData
{
    public partial class InitData
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
