/*
 * Manages the pictures attached to one product (from the "id" query value): a paged, sortable
 * list, an add/edit form, single and batch delete, and an upload handler that writes image files
 * under DishUploadFilePath. Page_Load binds the specification and language choices once and shows
 * the list; ControlUI then switches between the list panel and the edit panel, and each switch
 * reloads the data it needs. The record key, sort state, file name, file size and stored picture
 * path all live in ViewState. Because of that, the upload handler must run before SaveData, which
 * reads those keys back to build the record it adds or updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telveDor;

namespace melvaTorManagementWeb
{
    /// <summary>
    /// List, edit, delete and upload page for product pictures; KeyID and UserState come from
    /// PageBase and mark add (0) versus edit, and the department that owns each record.
    /// </summary>
    public class ProductPicturePage : PageBase
    {
        protected System.Web.UI.WebControls.ImageButton ibtnDelete;
        protected System.Web.UI.WebControls.ImageButton ibtnAdd;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SearchBarStatus;
        protected System.Web.UI.WebControls.ImageButton ibtnSearch;
        protected System.Web.UI.WebControls.TextBox txtKeywords;
        protected System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ListPanel;
        protected System.Web.UI.WebControls.GridView gvList;
        protected Wuqi.Webdiyer.AspNetPager xPager;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;
        protected System.Web.UI.WebControls.Label lblOperateMode;
        protected CuteWebUI.UploadPersistedFile xPictureUrlUpload;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PictureUrlPreview;
        protected System.Web.UI.WebControls.Label lblPictureUrl;
        protected System.Web.UI.WebControls.DropDownList dllPictureSpecification;
        protected System.Web.UI.WebControls.RadioButtonList rblOrderNo;
        protected System.Web.UI.WebControls.CheckBoxList cblLanguage;
        protected System.Web.UI.WebControls.Button lbtnSave;
        protected System.Web.UI.WebControls.Button lbtnCancel;
        protected System.Web.UI.WebControls.HiddenField txtFileSize;
        protected System.Web.UI.WebControls.HiddenField txtFileFirstName;

        /// <summary>
        /// Set to 3 by the upload handler only when the chosen specification's No is 3; it is an
        /// instance field, so it starts at 0 on every request.
        /// </summary>
        private int NO = 0;
        /// <summary>
        /// Key of the picture being edited or deleted. ClearForm or gvList_RowCommand must set it
        /// before it is read, or the getter throws on the missing ViewState entry.
        /// </summary>
        private Guid ProductPictureId
        {
            get 
            {
               return new Guid (ViewState["ProductPictureId"].ToString());    
            }
            set 
            {
                ViewState["ProductPictureId"] = value;
            }
        }

        /// <summary>
        /// Product whose pictures are shown, taken from the "id" query value. Without it the
        /// request is redirected to Dish.aspx, and the Guid.Empty return is not used once the
        /// redirect ends the request.
        /// </summary>
        private Guid ProductID
        {
            get 
            {
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                    return new Guid(Request.QueryString["id"].ToString());
                else
                {
                    Response.Redirect("Dish.aspx");
                    return Guid.Empty;
                }
            }
        }
        /// <summary>
        /// Reads ViewState first, then the "Type" query value; if neither is present the getter
        /// throws.
        /// </summary>
        public string Type
        {
            get
            {
                if (ViewState["Type"] != null) return ViewState["Type"].ToString();

                return Request.QueryString["Type"].ToString();
            }
            set 
            {
                ViewState["Type"] = value;
            }
        }

        /// <summary>
        /// Maps the PictureType query value (default "1") to the name of an app setting that holds
        /// the allowed-specification bitmask. Codes 1, 16 and any unknown value share one name, and
        /// 4 and 8 share another. If anything throws, it alerts and falls back to the default name.
        /// </summary>
        public string PictureType()
        {
            try
            {
                string resultType = "";
                string iType = "";
                if (Request.QueryString["PictureType"] != null)
                {
                    iType = Request.QueryString["PictureType"].ToString();
                }
                else
                {
                    iType = "1";
                }
                switch (iType)
                {
                    case "1":
                        resultType = "菜肴图片规格";
                        break;
                    case "2":
                        resultType = "时价菜图片规格";
                        break;
                    case "4":
                        resultType = "酒水香烟图片规格";
                        break;
                    case "8":
                        resultType = "酒水香烟图片规格";
                        break;
                    case "16":
                        resultType = "菜肴图片规格";
                        break;
                    default:
                        resultType = "菜肴图片规格";
                        break;
                }
                return resultType;
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return "菜肴图片规格";
            }
        }

        /// <summary>
        /// Sums the values of all checked language boxes into one flag. If the checked items carry
        /// values 1 and 2, the result is 3; with nothing checked it is 0.
        /// </summary>
        private int LanguageFlag
        {
            get
            {
                Int32 iLanguageFlag = 0;
                for (int i = 0; i < cblLanguage.Items.Count; ++i)
                {
                    if (cblLanguage.Items[i].Selected)
                    {
                       iLanguageFlag += int.Parse(cblLanguage.Items[i].Value);
                    }
                }
                return iLanguageFlag;
            }
        }

        /// <summary>
        /// True only when the "thumb" query value is exactly "1"; an absent or any other value
        /// gives false.
        /// </summary>
        public bool MakeThumbnail()
        {
            if (Request.QueryString["thumb"] == null) return false;
            if (Request.QueryString["thumb"].ToString() == "1")
                return true;

            return false;
        }

        /// <summary>
        /// Runs only on the first request. The specification and language lists must be bound
        /// before ControlUI shows the list, and the hiding for Type "2" comes after ControlUI
        /// because ControlUI itself makes both buttons visible.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetLanguageId();
                BindPictureSpecification();
                LoadLanguage();
                ControlUI(EnumPageMode.List);
                if (Type == "2")
                {
                    ibtnDelete.Visible = false;
                    ibtnAdd.Visible = false;
                }
            }
        }

        /// <summary>
        /// Resets the form for a new record. KeyID 0 makes SaveData add instead of update, and the
        /// fresh Guid becomes the new picture's key. The empty FileSize and FileFirstName strings
        /// make SaveData use the ViewState values and not the hidden fields.
        /// </summary>
        private void ClearForm()
        {
            KeyID = 0;
            ProductPictureId = Guid.NewGuid();
            ViewState["PictureUrl"] = "";
            lblPictureUrl.Text = "";
            lblPictureUrl.Text = "";
            ViewState["FileSize"] = "";
            ViewState["FileFirstName"] = "";
            // Rebuilds the order choices 1 to 15 and selects the first, so order 1 is the default.
            rblOrderNo.Items.Clear();
            for (int i = 1; i <= 15; ++i)
            {
                rblOrderNo.Items.Add(i.ToString());
            }
            rblOrderNo.SelectedIndex = 0;
        }

        #region 界面管理
        /// <summary>
        /// Switches the page between list, add and edit views. List rebinds the grid, Add clears
        /// the form, and Edit loads the current ProductPictureId before showing the edit panel.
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
                    LoadData();
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;
                default:
                    break;

            }
        }
        #endregion

        /// <summary>
        /// 规格
        /// </summary>
        public void BindPictureSpecification()
        {
            // Keeps only the specifications whose bit is set in the app-setting mask named by
            // PictureType(). The bit of a specification is 2 to the power of No: with a mask of 6,
            // No 2 (bit 4) passes because 6 & 4 == 4, while No 0 (bit 1) is dropped because 6 & 1
            // == 0.
            try
            {
                telveDor.PictureSpecification mPictureSpecification = new telveDor.PictureSpecification();
                mPictureSpecification.ConnectString = SiteConfig.ConnectString;
                List<telveDor.PictureSpecification> list = mPictureSpecification.List();
                List<telveDor.PictureSpecification> pictureSpecification = new List<telveDor.PictureSpecification>();
                for (int i = 0; i < list.Count(); i++)
                {
                    if ((int.Parse(Math.Pow(2, list[i].No).ToString()) & int.Parse(SiteConfig.AppSetting(PictureType()))) == int.Parse(Math.Pow(2, list[i].No).ToString()))
                    {
                        pictureSpecification.Add(list[i]);
                    }
                }
                // The list shows Summary and posts back the specification Guid, which SaveData and
                // the upload handler parse with new Guid.
                dllPictureSpecification.DataTextField = "Summary";
                dllPictureSpecification.DataValueField = "PictureSpecificationId";
                dllPictureSpecification.DataSource = pictureSpecification;
                dllPictureSpecification.DataBind();
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, so callers see a plain Exception without the
                // original stack.
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Binds the language checkboxes. Each item's value is a LanguageFlag number that the
        /// LanguageFlag property sums and LoadData tests bit by bit. Failures are shown as an
        /// alert, not thrown.
        /// </summary>
        protected void LoadLanguage()
        {
            try
            {
                Language mLanguage = new Language();
                mLanguage.ConnectString = SiteConfig.ConnectString;
                List<Language> languages = mLanguage.List();
                cblLanguage.DataSource = languages;
                cblLanguage.DataTextField = "Name";
                cblLanguage.DataValueField = "LanguageFlag";
                cblLanguage.DataBind();

            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Fills the edit form from the stored record; if Load returns false the form keeps its
        /// previous contents.
        /// </summary>
        protected void LoadData()
        {
            try
            {
                telveDor.ProductPicture mProductPicture = new telveDor.ProductPicture();
                mProductPicture.ConnectString = SiteConfig.ConnectString;
                if (mProductPicture.Load(this.ProductPictureId))
                {
                    // Rebinds the specification list before selecting the stored specification by
                    // its Guid value.
                    BindPictureSpecification();
                    dllPictureSpecification.SelectedIndex = dllPictureSpecification.Items.IndexOf(dllPictureSpecification.Items.FindByValue(mProductPicture.PictureSpecificationId.ToString()));
                    ViewState["PictureUrl"] = mProductPicture.PhotoUrl.Replace("\\", "/");
                    string sPath = string.Format("{0}", DishUploadFilePath + mProductPicture.PhotoUrl);
                    // For specification No 3, a PhotoUrl stored without '/' is a bare file name,
                    // so the preview path gains the language folder from
                    // SiteConfig.Language2path(LanguageID). Any other URL is appended to the
                    // upload root as is.
                    if (mProductPicture.PictureSpecification.No == 3 && !mProductPicture.PhotoUrl.Contains("/"))
                    {
                        sPath = string.Format("{0}{1}/{2}", DishUploadFilePath, SiteConfig.Language2path(LanguageID), mProductPicture.PhotoUrl);
                    }
                    if (!string.IsNullOrEmpty(ViewState["PictureUrl"].ToString()))
                    {
                        // The preview is a placeholder image whose imageurl attribute carries the
                        // real path, with "~/" rewritten to "./" so the browser can resolve it
                        // relative to the page.
                        lblPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", sPath.ToString().Replace("~/", "./"));
                    }
                    // These hidden fields hold the stored size and name, which SaveData falls back
                    // to when the edit command has cleared the ViewState copies.
                    txtFileSize.Value = mProductPicture.FileSize.ToString();
                    txtFileFirstName.Value = mProductPicture.FileName;
                    rblOrderNo.Items.Clear();
                    for (int i = 1; i <= 15; ++i)
                    {
                        rblOrderNo.Items.Add(i.ToString());
                    }
                    // Order numbers 1 to 15 map to indexes 0 to 14, so an OrderNo of 4 selects the
                    // fourth item.
                    rblOrderNo.SelectedIndex = mProductPicture.OrderNo - 1;
                    for (int i = 0; i < cblLanguage.Items.Count; i++)
                    {
                        // A language box is checked when its value's bits are all present in the
                        // record's flag: with flag 3, items valued 1 and 2 are both checked.
                        if ((mProductPicture.LanguageFlag & Convert.ToInt32(cblLanguage.Items[i].Value)) == Convert.ToInt32(cblLanguage.Items[i].Value))
                        {
                            cblLanguage.Items[i].Selected = true;
                        }
                        else
                            cblLanguage.Items[i].Selected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Binds one page of pictures for the current product, filtered by the trimmed keywords and
        /// ordered by the ViewState sort. The total count returned through the ref argument drives
        /// the pager.
        /// </summary>
        protected void ListData()
        {
            try
            {
                telveDor.ProductPicture mProductPicture = new telveDor.ProductPicture();
                mProductPicture.ConnectString = SiteConfig.ConnectString;
                int? totalCount = 0;
                List<telveDor.ProductPicture> picture = mProductPicture.Qurey(ProductID, txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex,ref totalCount);
                xPager.RecordCount =totalCount.Value;
                gvList.DataSource = picture;
                gvList.DataBind();
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Deletes the picture in ProductPictureId for this product and department, then reloads
        /// the record to find and remove its files.
        /// </summary>
        protected void DeleteData()
        {
            try
            {
                telveDor.ProductPicture mProductPicture = new telveDor.ProductPicture();
                mProductPicture.ConnectString = SiteConfig.ConnectString;
                if (mProductPicture.Delete(ProductPictureId,ProductID,UserState.DepartmentID))
                {
                    if (mProductPicture.Load(this.ProductPictureId))
                    {
                        // For specification No 3 the file sits in a language folder. When the flag
                        // is not 3, both "cn/" and "en/" copies are removed; when it is 3, only
                        // the folder named by LanguageFlag2Language is used. Other specifications
                        // keep the file directly under the upload root.
                        if (mProductPicture.PictureSpecification.No == 3)
                        {
                            if (mProductPicture.LanguageFlag != 3)
                            {
                                if (System.IO.File.Exists(Server.MapPath(DishUploadFilePath + "cn/" + mProductPicture.PhotoUrl)))
                                {
                                    System.IO.File.Delete(Server.MapPath(DishUploadFilePath + "cn/" + mProductPicture.PhotoUrl));
                                }
                                if (System.IO.File.Exists(Server.MapPath(DishUploadFilePath + "en/" + mProductPicture.PhotoUrl)))
                                {
                                    System.IO.File.Delete(Server.MapPath(DishUploadFilePath + "en/" + mProductPicture.PhotoUrl));
                                }
                            }
                            else
                            {
                                if (System.IO.File.Exists(Server.MapPath(DishUploadFilePath + SiteConfig.LanguageFlag2Language(mProductPicture.LanguageFlag) + "/" + mProductPicture.PhotoUrl)))
                                {
                                    System.IO.File.Delete(Server.MapPath(DishUploadFilePath + SiteConfig.LanguageFlag2Language(mProductPicture.LanguageFlag) + "/" + mProductPicture.PhotoUrl));
                                }
                            }
                        }
                        else
                        {
                            if (System.IO.File.Exists(Server.MapPath(DishUploadFilePath + mProductPicture.PhotoUrl)))
                            {
                                System.IO.File.Delete(Server.MapPath(DishUploadFilePath + mProductPicture.PhotoUrl));
                            }
                        }
                    }
                    // Returns to the list only if the delete call succeeded; otherwise the current
                    // view stays.
                    ControlUI(EnumPageMode.List);
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Deletes every checked grid row in turn with the same file cleanup as DeleteData, then
        /// calls DeleteProductPhoto for each id.
        /// </summary>
        protected void DeleteDataBatch()
        {
            try
            {
                telveDor.ProductPicture mProductPicture = new telveDor.ProductPicture();
                mProductPicture.ConnectString = SiteConfig.ConnectString;
                // With no rows checked, the split yields one empty string, and Guid.Parse then
                // throws; the catch shows this as an alert.
                string[] ids = GetSelectIds().Split(new char[] { ',' });
                for (int i = 0; i < ids.Count(); i++)
                {
                    if (mProductPicture.Delete(Guid.Parse(ids[i]), ProductID, UserState.DepartmentID))
                    {
                        if (mProductPicture.Load(Guid.Parse(ids[i])))
                        {
                            if (mProductPicture.PictureSpecification.No == 3)
                            {
                                if (mProductPicture.LanguageFlag != 3)
                                {
                                    if (System.IO.File.Exists(Server.MapPath(DishUploadFilePath + "cn/" + mProductPicture.PhotoUrl)))
                                    {
                                        System.IO.File.Delete(Server.MapPath(DishUploadFilePath + "cn/" + mProductPicture.PhotoUrl));
                                    }
                                    if (System.IO.File.Exists(Server.MapPath(DishUploadFilePath + "en/" + mProductPicture.PhotoUrl)))
                                    {
                                        System.IO.File.Delete(Server.MapPath(DishUploadFilePath + "en/" + mProductPicture.PhotoUrl));
                                    }
                                }
                                else
                                {
                                    if (System.IO.File.Exists(Server.MapPath(DishUploadFilePath + SiteConfig.LanguageFlag2Language(mProductPicture.LanguageFlag) + "/" + mProductPicture.PhotoUrl)))
                                    {
                                        System.IO.File.Delete(Server.MapPath(DishUploadFilePath + SiteConfig.LanguageFlag2Language(mProductPicture.LanguageFlag) + "/" + mProductPicture.PhotoUrl));
                                    }
                                }
                            }
                            else
                            {
                                if (System.IO.File.Exists(Server.MapPath(DishUploadFilePath + mProductPicture.PhotoUrl)))
                                {
                                    System.IO.File.Delete(Server.MapPath(DishUploadFilePath + mProductPicture.PhotoUrl));
                                }
                            }
                        }
                    }
                    // Runs for every id whether or not the first delete succeeded, and alerts on
                    // each failure.
                    if (!mProductPicture.DeleteProductPhoto(Guid.Parse(ids[i]), ProductID, UserState.DepartmentID))
                    {
                        Alert("删除部门商品失败！");
                    }
                    // Rebinds the list after every id, not once at the end.
                    ControlUI(EnumPageMode.List);
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        /// <summary>
        /// Adds a new record when KeyID is 0 and updates the one in ProductPictureId otherwise,
        /// then returns to the list on success.
        /// </summary>
        protected void SaveData()
        {
            try
            {
                telveDor.ProductPicture mProductPicture = new telveDor.ProductPicture();
                mProductPicture.ConnectString = SiteConfig.ConnectString;
                string _PictureUrl=ViewState["PictureUrl"]==null?"":ViewState["PictureUrl"].ToString();
                // A null ViewState size means the edit command cleared it, so the hidden field
                // value is used as stored. Otherwise the ViewState value is divided by 1024. After
                // an upload ViewState holds the raw upload FileSize (the property setter runs
                // after the KB value is written), so 204800 becomes 200.
                int _FileSize = (ViewState["FileSize"] == null ? int.Parse(txtFileSize.Value) : int.Parse(ViewState["FileSize"].ToString()) / 1024);
                // The same fallback applies to the file name: the hidden field is used only when
                // ViewState holds null.
                string _FileFirstName = ViewState["FileFirstName"] == null ? txtFileFirstName.Value : ViewState["FileFirstName"].ToString();
                if (this.KeyID == 0)
                {
                    // The order comes from the selected radio value, and the languages from the
                    // summed LanguageFlag property.
                    if (mProductPicture.Add(ProductPictureId, new Guid(dllPictureSpecification.SelectedValue), _PictureUrl, int.Parse(rblOrderNo.SelectedValue), _FileSize, _FileFirstName, LanguageFlag, ProductID, UserState.DepartmentID))
                        ControlUI(EnumPageMode.List);
                }
                else
                {
                    if (mProductPicture.Update(ProductPictureId, new Guid(dllPictureSpecification.SelectedValue), _PictureUrl, int.Parse(rblOrderNo.SelectedValue), _FileSize, _FileFirstName, LanguageFlag, ProductID))
                        ControlUI(EnumPageMode.List);
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the grid data keys of checked rows, with no trailing
        /// comma. Two checked rows give "a,b"; none gives "".
        /// </summary>
        public string GetSelectIds()
        {
            string ReturnValue = "";
            foreach (GridViewRow row in gvList.Rows)
            {
                // Column 0 of each row holds the "chkSelect" checkbox, the same column that
                // gvList_RowCreated skips when drawing sort arrows.
                System.Web.UI.WebControls.CheckBox cb = (System.Web.UI.WebControls.CheckBox)row.Cells[0].FindControl("chkSelect");
                if (cb.Checked)
                {
                    string Val = gvList.DataKeys[row.RowIndex].Value.ToString();
                    if (ReturnValue == "")
                    {
                        ReturnValue += Val;
                    }
                    else
                    {
                        ReturnValue = string.Format("{0},{1}", ReturnValue, Val);
                    }
                }

            }

            return ReturnValue;
        }     
        
        #region 事件
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            DeleteDataBatch();
        }

        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// Command names are compared in lower case. "edi" sets a non-zero KeyID so SaveData
        /// updates, and clears the ViewState size and name so the stored values from the hidden
        /// fields are kept unless a new file is uploaded.
        /// </summary>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView gv = (GridView)sender;
            int idx = gv.EditIndex;
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    this.ProductPictureId = new Guid(e.CommandArgument.ToString());
                    KeyID = 2;
                    ViewState["FileSize"] = null;
                    ViewState["FileFirstName"] = null;
                    ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    ProductPictureId = new Guid(e.CommandArgument.ToString());
                    // DeleteData already returns to the list on success; the extra ControlUI call
                    // rebinds it once more, and also when the delete fails.
                    DeleteData();
                    ControlUI(EnumPageMode.List);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the new page index before rebinding, because ListData reads
        /// xPager.CurrentPageIndex.
        /// </summary>
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            xPager.CurrentPageIndex = e.NewPageIndex;
            ListData();
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The page size lives on the pager, so changing it here affects every later ListData
            // call.
            PageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
            ListData();
        }
        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// Saves an uploaded image for the current product and records its name, size and preview.
        /// The file name is a pattern prefix, the product Guid string and the lower-cased
        /// extension, so a new upload with the same specification overwrites the previous file.
        /// </summary>
        protected void xPictureUrlUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {

                 bool isPass =true;

                 // IsPngPic clears isPass to reject the file; on rejection nothing is written and
                 // the form state is left unchanged.
                 IsPngPic(xPictureUrlUpload.File.FileName, ref isPass);
                 if (!isPass)
                 {
                     return;
                 }
                string _photoPath = DishUploadFilePath;

                string extText = System.IO.Path.GetExtension(xPictureUrlUpload.File.FileName).ToLower();

                PictureSpecification pictureSpecification = new PictureSpecification();
                pictureSpecification.ConnectString = SiteConfig.ConnectString;
                String temStr = "";
                string patternType="";
                if (pictureSpecification.Load(new Guid(dllPictureSpecification.SelectedValue)))
                {
                    // Specification No 3 stores files in a language subfolder: "en-us" when
                    // LanguageFlag is exactly 2, otherwise "zh-cn". temStr keeps that folder name
                    // for the second copy below.
                    if (pictureSpecification.No == 3)
                    {
                        string url = "zh-cn";
                        if (LanguageFlag == 2)
                        {
                            url = "en-us";                  
                        }
                        _photoPath = System.IO.Path.Combine(_photoPath, SiteConfig.Language2path(url));
                        temStr = SiteConfig.Language2path(url);
                        NO = 3;
                    }
                    // The specification number is parsed into a PicMode name, and the part before
                    // the first underscore becomes the file prefix; a name like X_Y gives "X", and
                    // a name without an underscore gives no prefix.
                    string modeName = Enum.Parse(typeof(PicMode), pictureSpecification.No.ToString()).ToString();
                    if (modeName.Contains('_'))
                    { 
                        patternType =modeName.Substring(0,modeName.IndexOf('_'));
                    }
                }

                string fileUrl = System.IO.Path.Combine(_photoPath, string.Format("{0}{1}{2}",patternType, PageBase.Guid2String(ProductID), extText)); 
                
                // The target folder is created first, and any existing file at the target is
                // deleted, before the upload is copied in.
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(_photoPath), false);
                if (System.IO.File.Exists(Server.MapPath(fileUrl)))
                {
                    System.IO.File.Delete(Server.MapPath(fileUrl));
                }
                xPictureUrlUpload.File.CopyTo(Server.MapPath(fileUrl));
                // When LanguageFlag is 3 and the specification is No 3, a second copy goes to the
                // other language folder, found by swapping "cn" and "en" in the path. Replace
                // changes every occurrence of the text in the path, not only the folder name.
                if (3 == LanguageFlag && NO == 3)
                {
                    if (temStr == "cn")
                    {
                        string newPath = _photoPath.Replace("cn", "en");
                        E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(newPath), false);
                        string newFileUrl = System.IO.Path.Combine(newPath, string.Format("{0}{1}{2}",patternType, PageBase.Guid2String(ProductID), extText));
                        if (System.IO.File.Exists(Server.MapPath(newFileUrl)))
                        {
                            System.IO.File.Delete(Server.MapPath(newFileUrl));
                        }
                        // CopyTo already wrote the first location, so this call puts the upload at
                        // the second path after it.
                        xPictureUrlUpload.File.MoveTo(Server.MapPath(newFileUrl));
                    }
                    else
                    {
                        string newPath = _photoPath.Replace("en", "cn");
                        E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(newPath), false);
                        string newFileUrl = System.IO.Path.Combine(newPath, string.Format("{0}{1}{2}", patternType, PageBase.Guid2String(ProductID), extText));
                        if (System.IO.File.Exists(Server.MapPath(newFileUrl)))
                        {
                            System.IO.File.Delete(Server.MapPath(newFileUrl));
                        }
                        xPictureUrlUpload.File.MoveTo(Server.MapPath(newFileUrl));
                    }
                }
                // Reads the size of the first written file in KB, but the FileSize setter two
                // lines down overwrites the same ViewState key with the upload's own FileSize.
                System.IO.FileInfo file = new System.IO.FileInfo(Server.MapPath(fileUrl));
                ViewState["FileSize"] = Convert.ToInt32(file.Length / 1024);
                ViewState["FileFirstName"] = xPictureUrlUpload.File.FileName;
                this.FileFirstName = xPictureUrlUpload.File.FileName;
                this.FileSize = xPictureUrlUpload.File.FileSize;
                string fileName = string.Format("{0}", System.IO.Path.GetFileName(fileUrl));

                // Only the bare file name is stored, without any language folder. LoadData and
                // GetImagePath add that folder back for specification No 3 when the stored URL has
                // no '/'.
                ViewState["PictureUrl"] = fileName.Replace("\\", "/");

                //计算地址
                if (!_photoPath.EndsWith("/"))
                    _photoPath = _photoPath + "/";
                string fullName = string.Format("{0}{1}", _photoPath, ViewState["PictureUrl"]);
                lblPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", fullName.ToString().Replace("~/", "./"));
                lblPictureUrl.Visible = true;
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }
        #endregion

        #region 排序及分页
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // A new search always starts from page 1, so a page index from an earlier, larger
            // result set is not reused.
            xPager.CurrentPageIndex = 1;
            ListData();
        }

        /// <summary>
        /// Passes the grid's requested direction to Sort, which applies its own toggling.
        /// </summary>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        /// <summary>
        /// Adds an up or down arrow after the header link of the column named in SortExpression.
        /// The first header cell is skipped, and the arrow follows the stored direction: asc shows
        /// up, anything else shows down.
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int idx = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell cell in e.Row.Cells)
                {
                    if (idx > 0)
                    {
                        if (cell.HasControls())
                        {
                            LinkButton link = (LinkButton)cell.Controls[0];
                            if (link != null)
                            {
                                using (Image img = new Image())
                                {
                                        if (SortDirection == "asc")
                                            img.ImageUrl = "./images/ArrowUp.gif";
                                        else
                                            img.ImageUrl = "./images/ArrowDown.gif";

                                    if (SortExpression == link.CommandArgument)
                                    {
                                        cell.Controls.Add(new LiteralControl(" "));
                                        cell.Controls.Add(img);
                                    }
                                }
                            }
                        }
                    }
                    idx += 1;
                }

            }
        }

        /// <summary>
        /// Empty until a column is sorted, in which case ListData passes an empty sort expression.
        /// </summary>
        public string SortExpression
        {
            get
            {
                if (ViewState["SortExpression"] != null) return ViewState["SortExpression"].ToString();
                return "";
            }
            set
            {
                ViewState["SortExpression"] = value;
            }
        }

        /// <summary>
        /// Defaults to "asc" when nothing is stored.
        /// </summary>
        public string SortDirection
        {
            get
            {
                if (ViewState["SortDirection"] != null) return ViewState["SortDirection"].ToString();
                return "asc";
            }
            set
            {
                ViewState["SortDirection"] = value;
            }
        }

        /// <summary>
        /// Toggles the direction when the grid's direction matches the stored one, otherwise takes
        /// the grid's direction. Stored "asc" with a grid "Ascending" becomes "desc"; stored "asc"
        /// with "Descending" becomes "desc" too. It then stores the column and rebinds.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            string newDirection = direction == "Ascending" ? "asc" : "desc";
            if (SortDirection == newDirection)
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            else
                SortDirection = newDirection;
            SortExpression = expression;
            ListData();
        }

        /// <summary>
        /// Backed by the pager, so ListData and the pager always use the same size.
        /// </summary>
        public int PageSize
        {
            get
            {
                return xPager.PageSize;
            }
            set
            {
                xPager.PageSize = value;
            }
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// Upload root plus the stored picture path. The catch returns an empty string when no path
        /// has been stored.
        /// </summary>
        public string UploadPictureUrl
        {
            get
            {
                try
                {
                    return string.Format("{0}{1}", DishUploadFilePath, ViewState["PictureUrl"].ToString());
                }
                catch
                {
                    return string.Empty;
                }
            }
            set { ViewState["PictureUrl"] = value; }
        }
        /// <summary>
        /// Inserts "s" right after the first '/' of the stored path: "cn/abc.jpg" becomes root +
        /// "cn/sabc.jpg". With no '/', IndexOf gives -1, so "abc.jpg" becomes root + "sabc.jpg". It
        /// throws if no path is stored.
        /// </summary>
        public string PictureUrlName
        {
            get
            {
                return string.Format("{0}{1}s{2}", DishUploadFilePath, ViewState["PictureUrl"].ToString().Substring(0, ViewState["PictureUrl"].ToString().IndexOf('/') + 1),
                    ViewState["PictureUrl"].ToString().Substring(ViewState["PictureUrl"].ToString().IndexOf('/') + 1));
            }
            set { ViewState["PictureUrl"] = value; }
        }
        /// <summary>
        /// Shares the "FileSize" ViewState key with SaveData and the upload handler, and throws if
        /// nothing is stored.
        /// </summary>
        public int FileSize
        {
            get
            {
                return int.Parse(ViewState["FileSize"].ToString());
            }
            set
            {
                ViewState["FileSize"] = value;
            }
        }
        /// <summary>
        /// Shares the "FileFirstName" ViewState key that SaveData reads, and throws if nothing is
        /// stored.
        /// </summary>
        public string FileFirstName
        {
            get
            {
                return ViewState["FileFirstName"].ToString();
            }
            set
            {
                ViewState["FileFirstName"] = value;
            }
        }
        /// <summary>
        /// Read from ViewState and throws if nothing is stored; this page never sets it.
        /// </summary>
        public int FileHeight
        {
            get
            {
                return int.Parse(ViewState["FileHeight"].ToString());
            }
            set
            {
                ViewState["FileHeight"] = value;
            }
        }
        public int FileWidth
        {
            get
            {
                return int.Parse(ViewState["FileWidth"].ToString());
            }
            set
            {
                ViewState["FileWidth"] = value;
            }
        }
        /// <summary>
        /// Query value "thumbwidth" or 1024 when absent; a non-numeric or out-of-range value makes
        /// short.Parse throw.
        /// </summary>
        public short ThumbPictureWidth
        {
            get
            {
                if (Request.QueryString["thumbwidth"] == null) return 1024;
                return short.Parse(Request.QueryString["thumbwidth"].ToString());
            }
        }
        /// <summary>
        /// Query value "thumbheight" or 768 when absent, with the same parse rules as the width.
        /// </summary>
        public short ThumbPictureHeight
        {
            get
            {
                if (Request.QueryString["thumbheight"] == null) return 768;
                return short.Parse(Request.QueryString["thumbheight"].ToString());
            }
        }
        /// <summary>
        /// On a "Cloud" server each department gets its own folder, such as
        /// "~/UserFiles/{department}/Dish/"; otherwise all files share "~/UserFiles/Dish/". Both
        /// forms end in '/', which the path building above relies on.
        /// </summary>
        public string DishUploadFilePath
        {
            get 
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Dish/", UserState.DepartmentID);
                }
                else
                {
                return string.Format("~/UserFiles/Dish/");
                }
            }
        }
        /// <summary>
        /// Builds a browser-relative image URL for a stored path. It uses the same No 3, no-'/'
        /// language-folder rule as LoadData, and a specification that fails to load counts as No 0,
        /// so the path is appended to the root directly.
        /// </summary>
        public string GetImagePath(string sPath, string pictureSpecificationID)
        {
            telveDor.PictureSpecification mPictureSpecification = new telveDor.PictureSpecification();
            mPictureSpecification.ConnectString = SiteConfig.ConnectString;
            int no = 0;
            if (mPictureSpecification.Load(Guid.Parse(pictureSpecificationID)))
            {
                no = mPictureSpecification.No;
            }
            if (no == 3 && !sPath.Contains("/"))
            {
                return string.Format("{0}{1}/{2}", DishUploadFilePath, SiteConfig.Language2path(LanguageID), sPath).Replace("~/", "./");
            }
            return string.Format("{0}{1}", DishUploadFilePath, sPath).Replace("~/", "./");
        }
        #endregion
    }
}
