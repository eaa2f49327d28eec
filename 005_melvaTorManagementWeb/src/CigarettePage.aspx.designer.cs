namespace melvaTorManagementWeb
{
    public partial class CigarettePage
    {
        protected global::System.Web.UI.WebControls.ImageButton ibtnDelete;
        protected global::System.Web.UI.WebControls.ImageButton ibtnAdd;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchBarStatus;
        protected global::System.Web.UI.WebControls.ImageButton ibtnSearch;
        protected global::System.Web.UI.WebControls.TextBox txtKeywords;
        protected global::System.Web.UI.WebControls.DropDownList drProductType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ListPanel;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::Wuqi.Webdiyer.AspNetPager xPager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;
        protected global::System.Web.UI.WebControls.Label lblOperateMode;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtSalePrice;
        protected global::System.Web.UI.WebControls.TextBox txtSpecification;
        protected global::System.Web.UI.WebControls.TextBox txtPackage;
        protected global::System.Web.UI.WebControls.TextBox txtTar;
        protected global::System.Web.UI.WebControls.TextBox txtProductNo;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtIsReCommond;
        protected global::System.Web.UI.WebControls.TextBox txtNicotine;
        protected global::System.Web.UI.WebControls.TextBox txtCO;
        protected global::System.Web.UI.WebControls.TextBox txtDepartmentPrice1;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtDepartmentRecommend1;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtSaleStatus;
        protected global::System.Web.UI.WebControls.DropDownList ddlProductType;
        protected global::System.Web.UI.WebControls.RadioButtonList rblPriceDisplayPosition;
        protected global::Karpach.WebControls.ColorPicker cpPriceDisplayColor;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrderNo;
        protected global::System.Web.UI.WebControls.Button lbtnSave;
        protected global::System.Web.UI.WebControls.Button lbtnCancel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditPanel2;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtDepartmentPrice;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtDepartmentRecommend;
        protected global::System.Web.UI.WebControls.RadioButtonList rblSaleStatus;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrderNos;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
