/*
 * Code-behind for a page that lists, adds, edits, deletes and flags product sets for the current
 * user's department. On the first request it binds the product types and shows list mode. After
 * that, button, grid and pager events call ControlUI, which switches panels and rebinds the grid
 * through ListData. Grid row commands first store the row's product Guid in ProductID, then edit,
 * delete, recommend or lock that product. ProductID, ProductTypeID, RlationShipType and the sort
 * settings survive postbacks in ViewState, while the page size is kept on the pager.
 * RlationShipType picks the editor: 1 edits the full ProductSet record in EditPanel, and any other
 * value edits only department-level fields through DepartmentProduct in EditPanel2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using telveDor;

namespace melvaTorManagementWeb
{
public class ProductSetPage : PageBase
{
    protected ImageButton ibtnDelete;
    protected ImageButton ibtnAdd;
    protected HtmlGenericControl SearchBarStatus;
    protected ImageButton ibtnSearch;
    protected TextBox txtKeywords;
    protected DropDownList drProductType;
    protected DropDownList ddlPageSize;
    protected HtmlGenericControl ListPanel;
    protected GridView gvList;
    protected Wuqi.Webdiyer.AspNetPager xPager;
    protected HtmlGenericControl EditPanel;
    protected Label lblOperateMode;
    protected TextBox txtName;
    protected TextBox txtSalePrice;
    protected TextBox txtProductNo;
    protected RadioButtonList rbtIsReCommond;
    protected TextBox txtSummary;
    protected UpdatePanel UpdatePanel1;
    protected TextBox txtDepartmentPrice1;
    protected RadioButtonList rbtDepartmentRecommend1;
    protected RadioButtonList rbtSaleStatus;
    protected DropDownList ddlProductType;
    protected RadioButtonList rblPriceDisplayPosition;
    protected Karpach.WebControls.ColorPicker cpPriceDisplayColor;
    protected DropDownList ddlOrderNo;
    protected Button lbtnSave;
    protected Button lbtnCancel;
    protected HtmlGenericControl EditPanel2;
    protected Label Label1;
    protected TextBox txtDepartmentPrice;
    protected RadioButtonList rbtDepartmentRecommend;
    protected RadioButtonList rblSaleStatus;
    protected DropDownList ddlOrderNos;
    protected Button Button1;
    protected Button Button2;

    /// <summary>
    /// The getter needs ViewState["ProductID"] to be set first, because ToString on a missing entry
    /// throws NullReferenceException. ClearForm and every grid row command set it. Guid.Empty means
    /// a new record.
    /// </summary>
    private Guid ProductID
    {
        set { ViewState["ProductID"] = value; }
        get { return new Guid(ViewState["ProductID"].ToString()); }
    }

    /// <summary>
    /// Falls back to Guid.Empty when no type has been chosen. That matches the value of the item
    /// inserted at index 0 of drProductType by BindProductType.
    /// </summary>
    private Guid ProductTypeID
    {
        set { ViewState["ProductTypeID"] = value; }
        get
        {
            if (ViewState["ProductTypeID"] != null)
            {
                return new Guid(ViewState["ProductTypeID"].ToString());
            }
            else
            {
                return Guid.Empty;
            }
        }
    }

    /// <summary>
    /// True only when the query string has thumb exactly equal to "1". For example, ?thumb=1 gives
    /// true, while ?thumb=true or no thumb gives false.
    /// </summary>
    public bool MakeThumbnail()
    {
        if (Request.QueryString["thumb"] == null)
        {
            return false;
        }
        else
        {
            if (Request.QueryString["thumb"].ToString() == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Runs setup only on the first request. Postbacks keep control state and ViewState and are
    /// driven by the event handlers below. The product types are bound before the list is first
    /// shown.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            PageState.SetPageState(Request.Url.ToString());
            GetLanguageId();
            BindProductType();
            ControlUI(EnumPageMode.List);         
        }
    }


    #region

    
    /// <summary>
    /// Puts the form into a blank state. ProductID becomes Guid.Empty so SaveData takes its Add
    /// branch, and RlationShipType becomes 1 so the ProductSet editor is used.
    /// </summary>
    private void ClearForm()
    {
        KeyID = 0;
        ProductID=Guid.Empty;
        RlationShipType = 1;
        txtName.Text = "";
        txtKeywords.Text = "";
        txtName.Text = "";
        txtProductNo.Text = "";
        txtSalePrice.Text = "";
        txtSummary.Text = "";
        
        ddlOrderNo.Items.Clear();
        ddlOrderNos.Items.Clear();
        // Both ordering lists are rebuilt from 1 to N, where N is the configured app setting, and
        // N is preselected. For example, N = 50 gives items "1".."50" with "50" selected. A
        // missing or non-numeric setting makes Int32.Parse throw.
        for (int li = 1; li <= Int32.Parse(SiteConfig.AppSetting("排序最大值")); li++)
        {
            ddlOrderNo.Items.Add(new ListItem(li.ToString()));
            ddlOrderNos.Items.Add(new ListItem(li.ToString()));
        }
        ddlOrderNo.SelectedValue = SiteConfig.AppSetting("排序最大值");
        ddlOrderNos.SelectedValue = SiteConfig.AppSetting("排序最大值");
    }

    /// <summary>
    /// Sets which panels and toolbar buttons are visible for each mode. List mode rebinds the grid
    /// first so it shows current data. Add mode clears the form.
    /// </summary>
    private void ControlUI(EnumPageMode pageMode)
    {
        switch (pageMode)
        {
            case EnumPageMode.List:
                ListData();
                ListPanel.Visible = true;
                EditPanel.Visible = false;
                ibtnAdd.Visible = true;
                ibtnDelete.Visible = true;
                SearchBarStatus.Visible = true;
                EditPanel2.Visible = false;
                break;

            case EnumPageMode.Add:
                ListPanel.Visible = false;
                EditPanel.Visible = true;
                ibtnAdd.Visible = false;
                ibtnDelete.Visible = false;
                SearchBarStatus.Visible = false;
                ClearForm();
                break;

            case EnumPageMode.Edit:
                // LoadData must run before the panel choice below, because it sets RlationShipType
                // from the loaded record.
                LoadData();
                if (RlationShipType == 1)
                {
                    EditPanel.Visible = true;
                }
                else
                {
                    EditPanel2.Visible = true;
                }
                ListPanel.Visible = false;
                ibtnAdd.Visible = false;
                ibtnDelete.Visible = false;
                SearchBarStatus.Visible = false;
                break;
        }
    }    

    /// <summary>
    /// 设置推荐菜肴
    /// </summary>

    private void RecommendDish()
    {
       // On success it returns to list mode so the grid shows the changed flag. On a false result
       // it shows an alert and leaves the page as it is.
       DepartmentProduct DProduct = new DepartmentProduct(){ConnectString=SiteConfig.ConnectString};

       if (DProduct.ChangeIsRecommend(UserState.DepartmentID, ProductID))
       {
           ControlUI(EnumPageMode.List);
       }
       else
       {
           Alert("设置推荐信息失败！");
       }
    }

    /// <summary>
    /// 设定菜肴销售状态
    /// </summary>
    public void LockDish()
    {
        // Works like RecommendDish but calls ChangeIsLock for the current department and
        // ProductID.
        DepartmentProduct DProduct = new DepartmentProduct(){ConnectString=SiteConfig.ConnectString};

        if (DProduct.ChangeIsLock(UserState.DepartmentID, ProductID))
        {
            ControlUI(EnumPageMode.List);
        }
        else
        {
            Alert("设定菜肴销售状态失败！");
        }
    }


    /// <summary>
    /// The result of CheckRight decides what a delete means. 1 deletes the ProductSet record
    /// itself, 2 removes only this department's DepartmentProduct link, and any other value does
    /// nothing. Any exception is shown as an alert and the list is shown again.
    /// </summary>
    private void DeleteData()
    {
        try
        {          
            DepartmentProduct DProduct = new DepartmentProduct(){ConnectString=SiteConfig.ConnectString};
            ProductSet Product = new ProductSet(){ConnectString=SiteConfig.ConnectString};
            int num = DProduct.GetNumByProductId(ProductID);

            if (DProduct.CheckRight(UserState.DepartmentID, ProductID) == 1)
            { 
                if (Product.Delete(ProductID))
                {
                Alert("从本地套餐中删除("+GetProductName()+")！");
                ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("从本地套餐中删除(" + GetProductName() + ")失败！");
                }
            }

            // CheckRight is queried again here rather than reusing the first result.
            if (DProduct.CheckRight(UserState.DepartmentID, ProductID) == 2)
            {
         
                if (DProduct.Delete(UserState.DepartmentID, ProductID))
                {
                    Alert("从本地套餐中删除(" + GetProductName() + ")！");
                }
                else
                {
                    Alert("从本地套餐中删除(" + GetProductName() + ")失败！");
                }
            }        
        }
        catch(Exception ex)
        {
            Alert(ex.Message);
            ControlUI(EnumPageMode.List);
        }
    }

    /// <summary>
    /// Returns what ProductSet.CheckDelete reports for the given department and product, and false
    /// if that call throws.
    /// </summary>
    public bool CheckDelete(Guid departmentId, Guid productId)
    {
        try
        {
            ProductSet Product = new ProductSet() { ConnectString = SiteConfig.ConnectString };

            if (Product.CheckDelete(departmentId, productId))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        catch (Exception ex) { return false; }
    }


    /// <summary>
    /// Deletes every checked grid row using the same CheckRight rules as DeleteData. If one id
    /// throws, the loop stops and rows handled before it stay deleted. The list is then not
    /// refreshed and only a generic alert is shown.
    /// </summary>
    private void DeleteDataBatch()
    {
        DepartmentProduct DProduct = new DepartmentProduct() { ConnectString = SiteConfig.ConnectString };
        ProductSet Product = new ProductSet() { ConnectString = SiteConfig.ConnectString };
        if (GetSelectIds() != "")
        {
            // The ids come from GetSelectIds as a comma-joined string. For example, "a,b" gives
            // two ids, and an empty string never reaches this point.
            string[] SelectedIds = GetSelectIds().Split(',');
            int count = SelectedIds.Count();        

            try
            {
                foreach (string SelectedId in SelectedIds)
                {
                        if ((DProduct.CheckRight(UserState.DepartmentID, new Guid(SelectedId)) == 1))
                        {
                            Product.Delete(new Guid(SelectedId));
                        }

                        if ((DProduct.CheckRight(UserState.DepartmentID, new Guid(SelectedId)) == 2))
                        {
                            DProduct.Delete(UserState.DepartmentID, new Guid(SelectedId));
                        }
                }
                ControlUI(EnumPageMode.List);
            }
            catch (Exception ex) { Alert("删除信息异常！"); }
        }
        else
        {
            Alert("请选中要删除的项！");
        }
    }

    /// <summary>
    /// Queries one page of product sets using the language, trimmed keywords, sort settings, page
    /// size, current pager index, department and type filter. RecordCount comes back through ref
    /// and goes to the pager so it can work out the page count. Exceptions propagate to the caller.
    /// </summary>
    private void ListData()
    {
        try
        {
            ProductSet RM = new ProductSet(){ConnectString=SiteConfig.ConnectString};          
            int? RecordCount = 0;

            List<viewDepartmentProductSet> iList = RM.Query(LanguageID, txtKeywords.Text.Trim(), SortExpression,
                SortDirection, PageSize, xPager.CurrentPageIndex, ref RecordCount, UserState.DepartmentID, ProductTypeID);

            xPager.RecordCount = RecordCount.Value;

            gvList.DataSource = iList;
            // bind data grid 
            gvList.DataBind();

        }
        catch (Exception ex)
        {
            throw;
        }
    }

    /// <summary>
    /// Defaults to 1, the ProductSet editing path, when ViewState holds no value.
    /// </summary>
    public int RlationShipType
    {
        set { ViewState["RlationShipType"] = value; }
        get
        {
            if (ViewState["RlationShipType"] != null)
            {
                return int.Parse(ViewState["RlationShipType"].ToString());
            }
            else
            {
                return 1;
            }
        }
    }


    /// <summary>
    /// Fills the controls of both edit panels from one loaded record, so either panel can be shown
    /// afterwards. FindByValue returns null for an unmatched value, and IndexOf(null) then gives
    /// -1, which clears that selection. Exceptions are shown as an alert.
    /// </summary>
    private void LoadData()
    {
        ProductSet RM = new ProductSet(){ConnectString=SiteConfig.ConnectString};
        viewDepartmentProductSet Dish = new viewDepartmentProductSet();
        try
        {
            if (RM.Load(ProductID, LanguageID,UserState.DepartmentID,ref Dish))
            {
                txtDepartmentPrice.Text = Dish.DepartmentPrice.ToString();
                txtName.Text = Dish.Name;
                txtProductNo.Text = Dish.ProductNo;
                txtSalePrice.Text = Dish.SalePrice.ToString();
                txtSummary.Text = Dish.Summary;

                rbtIsReCommond.SelectedIndex = rbtIsReCommond.Items.IndexOf(rbtIsReCommond.Items.FindByValue(Dish.IsRecommend ? "1" : "0"));

                ddlProductType.SelectedIndex = ddlProductType.Items.IndexOf(ddlProductType.Items.FindByValue(Dish.ProductTypeId.ToString()));

                txtDepartmentPrice.Text = Dish.DepartmentPrice.ToString();
                txtDepartmentPrice1.Text = Dish.DepartmentPrice.ToString();
                rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(Dish.SaleStatus.ToString()));
                rblSaleStatus.SelectedIndex = rblSaleStatus.Items.IndexOf(rblSaleStatus.Items.FindByValue(Dish.SaleStatus.ToString()));
                rbtDepartmentRecommend.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(Dish.DepartmentRecommend ? "1" : "0"));
                rbtDepartmentRecommend1.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(Dish.DepartmentRecommend ? "1" : "0"));

                // Set before ControlUI checks it to choose between EditPanel and EditPanel2.
                RlationShipType = Dish.RelationshipType;
                ddlOrderNo.Items.Clear();
                ddlOrderNos.Items.Clear();
                for (int li = 1; li <= Int32.Parse(SiteConfig.AppSetting("排序最大值")); li++)
                {
                    ddlOrderNo.Items.Add(li.ToString());
                    ddlOrderNos.Items.Add(li.ToString());
                }
                // OrderNo is 1-based and the list starts at "1". So OrderNo 3 selects index 2,
                // which is the item "3".
                ddlOrderNo.SelectedIndex = Dish.OrderNo - 1;
                ddlOrderNos.SelectedIndex = Dish.OrderNo - 1;

                rblPriceDisplayPosition.SelectedIndex = rblPriceDisplayPosition.Items.IndexOf(rblPriceDisplayPosition.Items.FindByValue(Dish.PriceDisplayPosition.ToString()));
                // The color is stored without the leading "#", which is added here for the picker.
                // SaveData removes it again.
                cpPriceDisplayColor.Color = string.Format("#{0}", Dish.PriceDisplayColor);
            }
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
    }

    /// <summary>
    /// Returns display text for a product's sale status, as one of two fixed labels depending on
    /// the DepartmentProduct result. If anything throws, it returns an error label followed by the
    /// exception message.
    /// </summary>
    public string GetUpDepartmentSaleStatus(string productId)
    {
        try
        {
            DepartmentProduct DRM = new DepartmentProduct() { ConnectString = SiteConfig.ConnectString };

            if (DRM.GetUpDepartmentSaleStatus(new Guid(productId)))
            {
                return "正常";
            }
            else
            {
                return "锁定";
            }
        }
        catch (Exception ex)
        {
            return "程序出错" + ex.Message;
        }
    }

    /// <summary>
    /// Walks the grid rows and collects the DataKeys value of each row whose chkSelect checkbox in
    /// the first cell is checked. For example, if rows 0 and 2 are checked it returns "k0,k2". If
    /// none are checked it returns an empty string.
    /// </summary>
    public string GetSelectIds()
    {
        string SelectedIds = "";
        for (int rowIndex = 0; rowIndex < gvList.Rows.Count; rowIndex++)
        {
            CheckBox chkSelect = (CheckBox)gvList.Rows[rowIndex].Cells[0].FindControl("chkSelect");

            if (chkSelect.Checked == true)
            {
                string RowId = gvList.DataKeys[rowIndex].Value.ToString();
                if (SelectedIds == "")
                {
                    SelectedIds += RowId;
                }
                else
                {
                    SelectedIds = string.Format("{0},{1}", SelectedIds, RowId);
                }
            }

        }
        return SelectedIds;
    }

    /// <summary>
    /// With RlationShipType 1 it adds a ProductSet when ProductID is Guid.Empty and updates it
    /// otherwise, always with the set kind and the department-created relationship type. Other
    /// relationship types only update department-level fields through DepartmentProduct, and only
    /// when ProductID is set. The decimal, byte and int parses here throw FormatException on bad
    /// input, and that exception is not caught.
    /// </summary>
    private void SaveData()
    {
        if (RlationShipType == 1)
        {
            ProductSet RM = new ProductSet(){ConnectString=SiteConfig.ConnectString};         

            bool isrecommand = rbtIsReCommond.SelectedValue == "1" ? true : false;
            bool departmentrec =(rbtDepartmentRecommend1.SelectedValue == "1") ? true : false;

            if (ProductID == Guid.Empty)
            {
     
                // The department price comes from txtDepartmentPrice1 and the recommend flag from
                // rbtDepartmentRecommend1, which are the EditPanel copies of these fields.
                if (RM.Add(isrecommand, (byte)EnumProductKind.套餐, decimal.Parse(txtSalePrice.Text.ToString()),
                    txtProductNo.Text, new Guid(ddlProductType.SelectedValue.ToString()), UserState.DepartmentID,
                    byte.Parse(rbtSaleStatus.SelectedValue.ToString()),
                      decimal.Parse(txtDepartmentPrice1.Text.ToString()), departmentrec,
                       (byte)EnumProductRelationshipType.餐馆创建, LanguageID,
                    txtName.Text.ToString(), txtSummary.Text.ToString(),
                    byte.Parse(rblPriceDisplayPosition.SelectedValue), cpPriceDisplayColor.Color.Replace("#","").ToString(),
                    int.Parse(ddlOrderNo.SelectedValue)))
                {

                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("信息保存失败！");
                }
            }
            else
            {

                if (RM.Update(ProductID,
                    isrecommand,(byte)EnumProductKind.套餐,
                    decimal.Parse(txtSalePrice.Text.ToString()),
       txtProductNo.Text, new Guid(ddlProductType.SelectedValue.ToString()),
                   (byte)EnumProductRelationshipType.餐馆创建, LanguageID,
       txtName.Text.ToString(), txtSummary.Text.ToString(), byte.Parse(rbtSaleStatus.SelectedValue.ToString()),
                decimal.Parse(txtDepartmentPrice1.Text.ToString()), departmentrec, UserState.DepartmentID,
             byte.Parse(rblPriceDisplayPosition.SelectedValue), cpPriceDisplayColor.Color.Replace("#", "").ToString(), int.Parse(ddlOrderNo.SelectedValue)))
                {
                   
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("信息保存失败！");
                }
            }
        }
        else
        {
            DepartmentProduct DRM = new DepartmentProduct() { ConnectString = SiteConfig.ConnectString };       
            bool departmentrec = rbtDepartmentRecommend.SelectedValue == "1" ? true : false;
 
            if (ProductID != Guid.Empty)
            {
                decimal departmentPrice;
                // If TryParsePrice returns false, the method returns without saving or changing
                // the mode.
                if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                    return;
                if (DRM.Update(UserState.DepartmentID,ProductID,byte.Parse(rblSaleStatus.SelectedValue.ToString()),
                       departmentPrice,
               departmentrec, int.Parse(ddlOrderNos.SelectedValue))) 
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("信息保存失败！");
                }
            }
        }
    }    
    /// <summary>
    /// Binds the same product type list to the edit dropdown and to the filter dropdown. Only the
    /// filter gets an extra first item whose value is Guid.Empty, which matches ProductTypeID's
    /// default of no type chosen.
    /// </summary>
    public void BindProductType()
    {
        try
        {
            ProductType PT = new ProductType(){ConnectString=SiteConfig.ConnectString};

            List<ProductType> ProductTypeList = PT.List(UserState.DepartmentID);
            ddlProductType.DataTextField = "Name";
            ddlProductType.DataValueField = "ProductTypeId";

            ddlProductType.DataSource = ProductTypeList;
            ddlProductType.DataBind();


            drProductType.DataTextField = "Name";
            drProductType.DataValueField = "ProductTypeId";
            drProductType.DataSource = ProductTypeList;
            drProductType.DataBind();

            drProductType.Items.Insert(0, new ListItem("全部索引",Guid.Empty.ToString()));
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
    }
    /// <summary>
    /// Loads the current ProductID in the current language and returns its name. It returns an
    /// empty string when nothing loads, and the exception message if loading throws.
    /// </summary>
    public string GetProductName()
    {
        try
        {
            ProductSet RM = new ProductSet(){ConnectString=SiteConfig.ConnectString};           

            if (RM.Load(ProductID, LanguageID))
            {
                return RM.Name;
            }
            else
            {
                return "";
            }
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }
    public string SortExpression
    {
        set { ViewState["SortExpression"] = value; }
        get
        {
            if (ViewState["SortExpression"] != null)
            {
                return ViewState["SortExpression"].ToString();
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Defaults to "asc". Only "asc" and "desc" are ever stored.
    /// </summary>
    public string SortDirection
    {
        set { ViewState["SortDirection"] = value; }
        get
        {
            if (ViewState["SortDirection"] != null)
            {
                return ViewState["SortDirection"].ToString();
            }
            else
            {
                return "asc";
            }
        }
    }

    /// <summary>
    /// Turns the GridView direction into "asc" or "desc". If that matches the stored direction, the
    /// stored one is flipped, otherwise it is adopted. For example, stored "asc" with "Ascending"
    /// gives "desc", and stored "asc" with "Descending" also gives "desc". It then stores the
    /// column and rebinds the grid.
    /// </summary>
    public void Sort(string direction, string expression)
    {
        string strSort = direction == "Ascending" ? "asc" : "desc";

        if (SortDirection == strSort)
        {
            SortDirection = SortDirection == "asc" ? "desc" : "asc";
        }
        else
        {
            SortDirection = strSort;
        }

        SortExpression = expression;
        ListData();

    }

    /// <summary>
    /// Stored on the pager, not in ViewState, so ListData and the pager always use the same size.
    /// </summary>
    public int PageSize
    {
        set { xPager.PageSize = value; }
        get { return xPager.PageSize; }
    }

    #endregion


    #region wholePage event

    protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        DeleteDataBatch();
    }

    protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
    {
        ControlUI(EnumPageMode.Add);       
    }

    #endregion

    #region GridView
    /// <summary>
    /// Command names are compared in lower case. CommandArgument must hold a product Guid string,
    /// or new Guid throws FormatException.
    /// </summary>
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView gv=(GridView)sender;
        int rowIndex = gv.EditIndex;
        switch (e.CommandName.ToLower())
        {
            case "edi":
                // ClearForm runs first to reset the ordering lists and set RlationShipType back to
                // 1. LoadData in edit mode then overwrites these from the record.
                ClearForm();
                ProductID = new Guid(e.CommandArgument.ToString());
                ControlUI(EnumPageMode.Edit);
              
                break;

            case "del":
                ProductID = new Guid(e.CommandArgument.ToString());
                DeleteData();
                ControlUI(EnumPageMode.List);
                break;

            case "rec":
                ProductID = new Guid(e.CommandArgument.ToString());
                RecommendDish();              
                break;

            case "lock":
                ProductID = new Guid(e.CommandArgument.ToString());
                LockDish();               
                break;
        }
    }
    /// <summary>
    /// For header rows only, skips the first cell and, in the other cells, takes the first child
    /// control as the sort LinkButton. The arrow showing the current direction is added only to the
    /// column whose CommandArgument equals SortExpression.
    /// </summary>
    protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
    {
        int i = 0;
        if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header)
        {
            foreach (TableCell tc in e.Row.Cells)
            {
                if (i > 0 && tc.HasControls())
                {
                    LinkButton link = (LinkButton)tc.Controls[0];

                    if (link != null)
                    {
                        Image img = new Image();
                        try
                        {
                            if (SortDirection == "asc")
                            {
                                img.ImageUrl = "./images/ArrowUp.gif";
                            }
                            else
                            {
                                img.ImageUrl = "./images/ArrowDown.gif";
                            }
                            bool isSame = (SortDirection == "asc");
                            if (SortExpression == link.CommandArgument)
                            {
                                tc.Controls.Add(new LiteralControl(" "));
                                tc.Controls.Add(img);
                            }
                        }
                        finally
                        {
                            if (img != null)
                            {
                                ((IDisposable)img).Dispose();
                            }
                        }
                    }
                }
                i++;
            }
        }
    }
    protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
    {
        Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
    }
    #endregion

    

    protected void lbtnSave_Click(object sender, EventArgs e)
    {
        SaveData();
    }

    protected void lbtnCancel_Click(object sender, EventArgs e)
    {
        ControlUI(EnumPageMode.List);
    }
    /// <summary>
    /// Rebinds the list using whatever keywords are currently in txtKeywords.
    /// </summary>
    protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
    {
        ControlUI(EnumPageMode.List);
    }

    /// <summary>
    /// The new size is set before the rebind because ListData reads PageSize.
    /// </summary>
    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        PageSize = int.Parse(ddlPageSize.SelectedValue);
        ControlUI(EnumPageMode.List);
    }
    protected void xPager_PageChanging(Object src, Wuqi.Webdiyer.PageChangingEventArgs e)
    {
        // The pager index must change before the rebind, because ListData queries using
        // CurrentPageIndex.
        xPager.CurrentPageIndex = e.NewPageIndex;
        ControlUI(EnumPageMode.List);
    }
    protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Only stores the filter. The grid reflects it at the next list rebind, such as a search
        // click.
        ProductTypeID = new Guid(drProductType.SelectedValue);
    }
    protected void txtSalePrice_TextChanged(object sender, EventArgs e)
    {
        // Copies the sale price into the department price only while that field is empty, so a
        // price already typed there is not overwritten.
        if (txtDepartmentPrice1.Text == "")
        {
            txtDepartmentPrice1.Text = txtSalePrice.Text;
        }
    }
}
}
