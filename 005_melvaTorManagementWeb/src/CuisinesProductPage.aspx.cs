/*
 * A page for choosing which of the current department's products belong to one cuisines record.
 * The cuisines id and a type value come from ViewState or the query string. ListData queries a
 * page of products filtered by keyword and product type and binds them to a ListView. The pager
 * and page-size list drive that query. Each row's checkbox calls the static web method
 * UpdateCuisinesProduct from client script to add or remove the link immediately. The return
 * button goes back to the cuisines list for the same cook style and menu book.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telveDor;
using System.Web.Services;

namespace melvaTorManagementWeb
{
    public class CuisinesProductPage : PageBase
    {
        protected ImageButton imgbtnReturn;
        protected HtmlGenericControl SearchBarStatus;
        protected ImageButton ibtnSearch;
        protected TextBox txtKeywords;
        protected DropDownList drProductType;
        protected DropDownList ddlPageSize;
        protected HtmlGenericControl ListPanel;
        protected ListView lvCuisinesProduct;
        protected Wuqi.Webdiyer.AspNetPager xPager;

        /// <summary>
        /// Loads the cuisines record for CuisinesID and returns its MenuBookId, or Guid.Empty when
        /// loading fails or throws, after showing the error.
        /// </summary>
        public Guid GetMenuBookId()
        {
            try
            {
                Cuisines cuisines = new Cuisines();
                cuisines.ConnectString = SiteConfig.ConnectString;
                if (cuisines.Load(this.CuisinesID))
                    return cuisines.MenuBookId;
                else
                    return Guid.Empty;
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Prefers a value held in ViewState and otherwise parses the id query parameter; a missing
        /// or malformed id makes the Guid constructor throw.
        /// </summary>
        protected Guid CuisinesID
        {
            get
            {
                if (this.ViewState["CuisinesID"] != null)
                    return new Guid(this.ViewState["CuisinesID"].ToString());
                else
                    return new Guid(Request.QueryString["id"]);
            }
            set
            {
                this.ViewState["CuisinesID"] = value.ToString();
            }
        }
        /// <summary>
        /// Same lookup order as CuisinesID, reading the Type query parameter; int.Parse throws when
        /// it is absent or not a number.
        /// </summary>
        public int Type
        {
            get
            {
                if (this.ViewState["Type"] != null)
                    return int.Parse(this.ViewState["Type"].ToString());
                else
                    return int.Parse(Request.QueryString["Type"]);
            }
            set
            {
                this.ViewState["Type"] = value.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The product type list has to be bound before ListData, because ListData turns
                // drProductType.SelectedValue into a Guid.
                GetLanguageId();   
                BindProductType();
                ListData();
            }
        }

        public void BindProductType()
        {
            try
            {
                ProductType productType = new ProductType();
                productType.ConnectString = SiteConfig.ConnectString;
                List<ProductType> productTypeList = productType.List(UserState.DepartmentID);
                this.drProductType.DataTextField = "Name";
                this.drProductType.DataValueField = "ProductTypeId";
                this.drProductType.DataSource = productTypeList;
                this.drProductType.DataBind();
                // The inserted first item carries Guid.Empty as its value and is passed to the
                // query when no particular product type is chosen.
                this.drProductType.Items.Insert(0, new ListItem("全部索引", Guid.Empty.ToString()));
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        protected void ListData()
        {
            try
            {
                viewProductDetail viewProductDetail = new viewProductDetail();
                viewProductDetail.ConnectString = SiteConfig.ConnectString;
                int? recordcount = 0;
                // The query gets the keyword text, the session department and language, the chosen
                // product type, the cuisines id, the pager's size and current index and Type, and
                // writes the total match count into recordcount.
                List<ProductListByDepartmentAndCuisinesResult> productlist = viewProductDetail.QueryList(txtKeywords.Text, UserState.DepartmentID, new Guid(drProductType.SelectedValue), UserState.LanguageID, CuisinesID, xPager.PageSize, xPager.CurrentPageIndex, Type,ref recordcount);
                // The total, not the page length, drives the pager's page count; casting a null
                // count throws and is reported by the catch below.
                xPager.RecordCount = (int)recordcount;                
                lvCuisinesProduct.DataSource = productlist;
                lvCuisinesProduct.DataBind();
                
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        [WebMethod(EnableSession = true)]
        public static bool UpdateCuisinesProduct(bool selected, Guid cuisinesID, Guid departmentID, Guid productID)
        {
            // Requests are refused without a logged-in admin, or when the department id sent by
            // the browser differs from the one in the session.
            if (UserState.AdminID == Guid.Empty || departmentID != UserState.DepartmentID) return false;
            try
            {
                CuisinesProduct cuisinesProduct = new CuisinesProduct();
                cuisinesProduct.ConnectString = SiteConfig.ConnectString;
                // An unchecked box deletes the cuisines–department–product link, and a checked box
                // adds it with the fixed values 1 and (byte)1; the result of either call is
                // returned to the caller.
                if (selected == false)
                {
                    if (cuisinesProduct.Delete(cuisinesID, departmentID, productID))
                        return true;
                    else
                        return false;
                }
                else if (selected == true)
                {
                    if (cuisinesProduct.Add(cuisinesID, departmentID, productID, 1, (byte)1))
                        return true;
                    else
                        return false;
                }
                else
                    return false;

            }
            catch (Exception ex)
            {
                // Only the message is carried over into the new exception, which then reaches the
                // client script.
                throw new Exception(ex.Message);
            }
        }

        protected void lvCuisinesProduct_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                try
                {
                    ProductListByDepartmentAndCuisinesResult productResult = (ProductListByDepartmentAndCuisinesResult)((ListViewDataItem)e.Item).DataItem;
                    CheckBox cbselect = (CheckBox)e.Item.FindControl("chkselect");
                    // Embeds the cuisines id, session department and row product id in the onclick
                    // script, so the checkbox calls the web method with exactly the values it
                    // later checks.
                    cbselect.Attributes.Add("onclick", string.Format("javascript:UpdateCuisinesProduct(this.checked,'{0}','{1}','{2}')", CuisinesID, UserState.DepartmentID, productResult.ProductId));
                    cbselect.Attributes.Add("class", "checkboxitem");
                    // Any non-zero CuisinesStatus shows the product as already linked.
                    var check = productResult.CuisinesStatus == 0 ? false : true;
                    cbselect.Checked = check;    
                }
                catch (Exception ex)
                {
                    Alert(ex.Message);
                }
            }
        }

        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The new index has to be set before ListData, which reads CurrentPageIndex for the
            // query.
            xPager.CurrentPageIndex = e.NewPageIndex;
            this.ListData();
        }

        # region 事件
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            this.ListData();
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected size is stored on the pager itself through PageSize, then the list is
            // queried again with it.
            this.PageSize = int.Parse(this.ddlPageSize.SelectedValue);
            this.ListData();
        }
        #endregion

        #region 分页        
        public int PageSize
        {
            get { return xPager.PageSize; }
            set
            {
                xPager.PageSize = value;
            }
        }
        #endregion

        /// <summary>
        /// Redirects to Cuisines.aspx with the loaded record's CookStyleId and MenuBookId plus
        /// fixed m and type parameters; if the record does not load, the page stays as it is.
        /// </summary>
        protected void imgbtnReturn_Click(object sender, ImageClickEventArgs e)
        {
            Cuisines cuisines = new Cuisines();
            cuisines.ConnectString = SiteConfig.ConnectString;
            if (cuisines.Load(CuisinesID))
                Response.Redirect(string.Format("Cuisines.aspx?CookStyleId={0}&MenuBookId={1}&m=menu&type=1", cuisines.CookStyleId.ToString(),cuisines.MenuBookId.ToString()));
        }
    }
}
