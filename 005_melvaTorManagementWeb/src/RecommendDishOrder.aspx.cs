/*
 * Shows the dishes recommended for the current department under the menu book given by the mid
 * query value, and lets a user reorder them, type an order number directly, or withdraw a
 * recommendation. On the first request the page records its state, works out delete and edit
 * rights into ViewState, shows the menu book name and binds the list. Grid row commands then route
 * to Up, Down, CancelRecommend or inline order editing. Each of these reloads the list through
 * Dish.ListRecommend and writes changes back through UpdateRecommandOrder, keyed by department and
 * product.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using CmsManageFramework;
using telveDor;

namespace melvaTorManagementWeb
{
    public class RecommendDishOrder : PageBase
    {
        protected Literal ltMenu;
        protected ImageButton imgbtnReturn;
        protected HtmlGenericControl ListPanel;
        protected GridView gvList;

        #region 创建菜单时选择的当前菜谱
        /// <summary>
        /// Read from the query string on every access. A missing mid redirects to MenuBook.aspx,
        /// and Response.Redirect(string) ends the response, so the Guid.Empty return only satisfies
        /// the compiler. A value that is not a GUID makes the Guid constructor throw
        /// FormatException.
        /// </summary>
        private Guid MenubookId
        {
            get
            {
                if (Request.QueryString["mid"] == null)
                {
                    Response.Redirect("./MenuBook.aspx");
                    return Guid.Empty;
                }
                return new Guid(Request.QueryString["mid"]);
            }
        }

        #endregion
        /// <summary>
        /// Setup runs only on the first GET. On postbacks the grid, the menu name and the rights
        /// flags come back from view state, and row commands rebind the grid themselves.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageState.SetPageState("MenuBook.aspx");
                ModuleItemRightControl();
                LoadMenu();
                ListRecommendDishes();
            }

        }
        #region 加载创建菜单时选定的菜谱

        /// <summary>
        /// Looks up the menu book in the default language and shows its name. When Load returns
        /// false, the label keeps its markup value, and any exception is shown as an alert instead
        /// of failing the page.
        /// </summary>
        private void LoadMenu()
        {
            try
            {
                MenuBook mb = new MenuBook() { ConnectString = SiteConfig.ConnectString };
                ViewMenuBook viewMenusBook = new ViewMenuBook();
                if (mb.Load(MenubookId, SiteConfig.DefaultLanguageID, ref viewMenusBook))
                {
                    ltMenu.Text = viewMenusBook.Name;
                }
            }
            catch (Exception e)
            { Alert(e.Message); }
        }


        #endregion
        #region 根据菜单类型加载菜品推荐管理列表
        /// <summary>
        /// Binds the grid in whatever order ListRecommend returns for this department and menu
        /// book. Up and Down rebind with their own descending sort on RecommandOrderNo, so the two
        /// views match only if ListRecommend returns that order too.
        /// </summary>
        private void ListRecommendDishes()
        {
            try
            {
                ViewDepartmentDish viewDepartmentDish = new ViewDepartmentDish();
                Dish dish = new Dish() { ConnectString = SiteConfig.ConnectString };
                List<ViewDepartmentDish> list = dish.ListRecommend(MenubookId, UserState.DepartmentID, SiteConfig.DefaultLanguageID);
                gvList.DataSource = list;
                gvList.DataBind();

            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #endregion
        #region Up


        //上移
        private void Up(Guid ProductId)
        {
            try
            {
                ViewDepartmentDish viewDepartmentDish = new ViewDepartmentDish();
                Dish dish = new Dish() { ConnectString = SiteConfig.ConnectString };
                List<ViewDepartmentDish> list = dish.ListRecommend(MenubookId, UserState.DepartmentID, SiteConfig.DefaultLanguageID);
                // IndexOf on Find's result gives the row's position. If the product is not in the
                // list, Find yields null, IndexOf gives -1, and the indexing below throws, which
                // the catch turns into an alert.
                int index = list.IndexOf(list.Find(x => x.ProductId == ProductId));
                if (index == 0)
                {
                    Alert("已经排第一了");
                }
                else
                {
                    // The row's old number is kept so the neighbour above can take it after the
                    // row's own number has been overwritten.
                    int temp = -1;
                    temp = list[index].RecommandOrderNo;
                    // Equal numbers cannot be swapped, so the moved row gets one more than its
                    // neighbour. Example: neighbour 5 and row 3 give row 5 and neighbour 3; both 4
                    // give row 5 and neighbour 4, and the descending sort then puts the row first.
                    if (list[index].RecommandOrderNo == list[index - 1].RecommandOrderNo)
                    {
                       list[index].RecommandOrderNo= list[index - 1].RecommandOrderNo +1 ;
                    }
                    else
                    {
                        list[index].RecommandOrderNo = list[index - 1].RecommandOrderNo;
                    }
                    // Each of the two rows is written by its own call, keyed by that row's
                    // DepartmentID and ProductId rather than by the current user's department.
                    dish.UpdateRecommandOrder(list[index].DepartmentID, list[index].ProductId, list[index].RecommandOrderNo);
                    list[index - 1].RecommandOrderNo = temp;
                    dish.UpdateRecommandOrder(list[index - 1].DepartmentID, list[index - 1].ProductId, list[index - 1].RecommandOrderNo);
                    // The in-memory list is re-sorted rather than reloaded, so the grid shows the
                    // new numbers without another query.
                    gvList.DataSource = list.OrderByDescending(x => x.RecommandOrderNo).ToList(); ;
                    gvList.DataBind();
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #endregion
        #region Down

        //下移
        private void Down(Guid ProductId)
        {
            try
            {
                ViewDepartmentDish viewDepartmentDish = new ViewDepartmentDish();
                Dish dish = new Dish() { ConnectString = SiteConfig.ConnectString };
                List<ViewDepartmentDish> list = dish.ListRecommend(MenubookId, UserState.DepartmentID, SiteConfig.DefaultLanguageID);
                int index = list.IndexOf(list.Find(x => x.ProductId == ProductId));
                if (index == list.Count - 1)
                {
                    Alert("已经排最后了");
                }
                else
                {
                    int temp = -1;
                    temp = list[index].RecommandOrderNo;
                    // This mirrors Up: the last row cannot move down, and on equal numbers the
                    // moved row gets one less than its neighbour. Example: row 4 with 4 below
                    // gives row 3 and neighbour 4, so the descending sort puts the row after it.
                    if (list[index].RecommandOrderNo == list[index + 1].RecommandOrderNo)
                    {
                        list[index].RecommandOrderNo = list[index + 1].RecommandOrderNo- 1;
                    }
                    else
                    {
                        list[index].RecommandOrderNo = list[index + 1].RecommandOrderNo;
                    }
                   
                    dish.UpdateRecommandOrder(list[index].DepartmentID, list[index].ProductId, list[index].RecommandOrderNo);
                    list[index + 1].RecommandOrderNo = temp;
                    dish.UpdateRecommandOrder(list[index + 1].DepartmentID, list[index + 1].ProductId, list[index + 1].RecommandOrderNo);
                    gvList.DataSource = list.OrderByDescending(x => x.RecommandOrderNo).ToList(); ;
                    gvList.DataBind();
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #endregion
        #region CancelRecommend
        /// <summary>
        /// 取消推荐
        /// </summary>
        private void CancelRecommend(Guid ProductId)
        {
            // There is no try/catch here, so an exception from ChangeIsRecommend reaches the row
            // command handler. A true result reloads the list from the database; a false one
            // leaves the grid as it is and shows an alert.
            DepartmentProduct dish = new DepartmentProduct() { ConnectString = SiteConfig.ConnectString };
            if (dish.ChangeIsRecommend(UserState.DepartmentID, ProductId))
            {
                ListRecommendDishes();
            }
            else
            {
                Alert("设置推荐信息失败！");
            }
        }
        #endregion
        #region 返回主页
        protected void imgbtnReturn_Click(object sender, EventArgs e)
        {
            Response.Redirect("./MenuBook.aspx");
        }

        #endregion

        /// <summary>
        /// Both flags start false. Then, for each privilege of the current module item, its code is
        /// ANDed with the admin's effective code: a result of exactly 2 grants delete and exactly 8
        /// grants edit. Example: code 8 with effective code 10 gives 8, so edit is allowed, while
        /// code 2 with effective code 8 gives 0. Failures are shown as an alert.
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;
                Privilege tepriv = new Privilege() { ConnectString = SiteConfig.ConnectString };
                ModuleItem teModuleItem = new ModuleItem() { ConnectString = SiteConfig.ConnectString };
                teModuleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));

                List<Privilege> tecoll = tepriv.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (Privilege priv in tecoll)
                {
                    int t1 = priv.Code & teModuleItem.EffectiveCode;

                    if ((priv.Code & teModuleItem.EffectiveCode) == 2)
                    {
                        ViewState["IsCanDelete"] = true;
                    }
                    int t = priv.Code & teModuleItem.EffectiveCode;
                    if ((priv.Code & teModuleItem.EffectiveCode) == 8)
                    {
                        ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        /// <summary>
        /// Reloads the list for the same menu book from the query string; the selected item itself
        /// is not read here.
        /// </summary>
        protected void ddlMenus_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListRecommendDishes();
        }
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // An empty CommandArgument becomes Guid.Empty, and any other text must parse as a GUID
            // or this throws before the switch. The command source must be a Button, because its
            // NamingContainer gives the row whose txtOrderNo, btnSubmit and Button1 controls the
            // edit commands toggle.
            Guid ProductId = new Guid(e.CommandArgument.ToString() == "" ? Guid.Empty.ToString() : e.CommandArgument.ToString());
            GridViewRow row = (GridViewRow)((Button)e.CommandSource).NamingContainer;
            TextBox orderNo = (TextBox)row.FindControl("txtOrderNo");
            Button btnSubmit = (Button)row.FindControl("btnSubmit");
            Button eidt = (Button)row.FindControl("Button1");
            switch (e.CommandName)
            {
                case "up":
                    {
                        Up(ProductId);
                        break;
                    }
                case "down":
                    {
                        Down(ProductId);
                        break;
                    }
                case "cancelRecomend":
                    {
                        CancelRecommend(ProductId);
                        break;
                    }
                case "sub":
                    {
                        Dish dish = new Dish() { ConnectString = SiteConfig.ConnectString };
                        
                        // Empty or non-numeric input is rejected with a message. The value is saved as
                        // typed, with no check against other rows.
                        int newOrderNo;
                        if (!int.TryParse(orderNo.Text, out newOrderNo))
                        {
                            Alert("排序号必须为数字！");
                            break;
                        }
                        // After saving, the row goes back to read mode, the reverse of "edt", and
                        // the list is reloaded so the grid shows the saved number.
                        dish.UpdateRecommandOrder(UserState.DepartmentID, ProductId, newOrderNo);
                        orderNo.Visible = false;
                        btnSubmit.Visible = false;
                        eidt.Visible = true;
                        ListRecommendDishes();
                        
                        break;
                    }
                    // Only switches the row into edit mode; nothing is written until the "sub"
                    // command.
                    case "edt":
                    {
                        orderNo.Visible = true;
                        btnSubmit.Visible = true;
                        eidt.Visible = false;
                        break;
                    }
            }
        }
          }
}
