/*
 * Keeps a list of view setup records in an XML file under App_Data, shows them in a grid, and lets
 * users add, edit and delete records and upload PNG and PSD files linked to each one. A static
 * DataSet, shared by every request to this page type, holds the parsed XML. ControlUI switches
 * between the list, add and edit panels. List mode reloads the file into the DataSet and rebinds
 * the grid, and Save writes the DataSet back before returning to the list. The ViewState ID is the
 * position of the row being edited, with -1 meaning a new record. The upload handlers and delete
 * and download actions build file paths from text values, and IsInFolder checks that each path
 * stays inside its configured folder.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Text;
using telveDor;
using System.Data.Common;
using System.Collections.Generic;
using CuteWebUI;

namespace melvaTorManagementWeb
{
    public partial class GuestViewSetUp : PageBase
    {
        #region 私有属性

        /// <summary>
        /// Row position in ds.Tables[0] of the record being edited, kept in ViewState so it
        /// survives postbacks. initTxtTable sets it to -1, which marks add mode for lbtnSave_Click.
        /// Reading it before any value is stored throws, because ViewState["ID"] is then null.
        /// </summary>
        int ID
        {
            set
            {
                ViewState["ID"] = value;
            }
            get
            {
                return int.Parse(ViewState["ID"].ToString());
            }
        }
        /// <summary>
        /// Virtual path of the XML store; every read and write maps it with Server.MapPath.
        /// </summary>
        static string url = "/App_Data/ViewSetUp.xml";
        /// <summary>
        /// Static, so every user and request of this page sees the same tables: whatever the latest
        /// ReadXmlInfo loaded, plus any in-place changes made by Save or Delete.
        /// </summary>
        static DataSet ds = new DataSet();

        /// <summary>One request at a time uses the shared DataSet.</summary>
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            // The lock covers the whole page life cycle, so a handler's row edit and the WriteXml
            // after it run with no other request clearing and reloading the tables in between.
            lock (ds)
                base.ProcessRequest(context);
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// Stored as a string and set by ReadXmlInfo to the row count at the last list load. Save
        /// uses it to number new rows, so 5 rows give a new id of 6.
        /// </summary>
        public int RecordCount
        {
            set
            {
                ViewState["RecordCount"] = value.ToString();
            }
            get
            {
                return int.Parse(ViewState["RecordCount"].ToString());
            }
        }

        #endregion

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first GET: it records the URL in PageState, then list mode loads
            // the XML and binds the grid. Postbacks rely on ViewState and the shared DataSet.
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                ControlUI(EnumPageMode.List);
            }
        }

        #endregion

        #region XML读取

        public void ReadXmlInfo()
        {
            // The tables are cleared first so that reading the file again doesn't add its rows to
            // the rows already loaded.
            ds.Tables.Clear();

            ds.ReadXml(Server.MapPath(url));
            // The grid binds to the first table. Later, ID indexes the rows of this same table by
            // position.
            gvViewSetUp.DataSource = ds.Tables[0].DefaultView;
            RecordCount = ds.Tables[0].Rows.Count;
            this.gvViewSetUp.DataBind();
        }
        public void initTxtTable()
        {
            txtdescription.Text = "";
            txtname.Text = "";
            txtprepicture.Text = "";
            txtpsdPictrue.Text = "";
            txtselfPicture.Text = "";
            // -1 makes the next Save append a new row instead of overwriting one.
            ID = -1;
        }
        public void WriteXMLInfo()
        {
            // Writes the whole DataSet and replaces the file's contents. It runs after Save and
            // Delete.
            ds.WriteXml(Server.MapPath(url));
        }

        #endregion

        #region 功能操作

        /// <summary>
        /// 列表里的删除、编辑功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvViewSetUp_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            GridView gd = (GridView)sender;
            int index = gd.EditIndex;

            // Command names are compared in lower case, so "Edi" and "EDI" both match "edi".
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    {
                        // The fields are cleared, ID is taken from the command argument, and the
                        // row is loaded. ControlUI(Edit) then calls LoadData again, which fills
                        // the same fields from the same row.
                        initTxtTable();
                        ID = int.Parse(e.CommandArgument.ToString());
                        LoadData();
                        ControlUI(EnumPageMode.Edit);
                    }
                    break;
                case "del":
                    {
                        // Only the self picture PNG named by the argument is removed; the XML row
                        // stays. List mode then reloads the file.
                        Deletepic(e.CommandArgument.ToString());

                        ControlUI(EnumPageMode.List);
                    }
                    break;
                case "down":
                    {
                        // Builds the template path as PSD folder + argument + ".psd", with "~/"
                        // turned into "./" before mapping. For example, "a1" becomes
                        // "./Demo/ViewSetup/a1.psd".
                        string psdFile = Server.MapPath(string.Format("{0}{1}.psd", PsdPictureUploadFilePath.Trim(), e.CommandArgument.ToString().Trim()).Replace("~/", "./"));
                        // The template is sent only if the mapped path lies under the PSD folder;
                        // otherwise the user gets an alert.
                        if (IsInFolder(PsdPictureUploadFilePath, psdFile))
                        {
                            FileDownload(psdFile, e.CommandArgument.ToString());
                        }
                        else
                        {
                            Alert("暂无模板");
                        }
                        // When a file is sent, FileDownload ends the response, so this line runs
                        // only after the alert case.
                        ControlUI(EnumPageMode.List);
                    }
                    break;
            }



        }
        /// <summary>
        /// 删除动作
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            // Removes the row at position id, saves the file, and reloads the grid from it. This
            // shifts the position of every later row down by one.
            ds.Tables[0].Rows.RemoveAt(id);
            WriteXMLInfo();
            ReadXmlInfo();

        }

        //删除图片
        public void Deletepic(string path)
        {
            // Splits the value at its last '/'. "sub/x" gives b = "sub/" and c = "x", which maps
            // to "<self folder>sub/x.png". A value with no '/' is used whole.
            string a = path;
            string b = string.Empty;
            string c = string.Empty;
            // A split count other than 1 means the value has at least one '/'.
            if (path.Split('/').Count() != 1)
            {
                b = a.Substring(0, a.LastIndexOf('/')) + "/";
                c = a.Substring(a.LastIndexOf('/') + 1);
            }
            if (path.Split('/').Count() == 1)
            {
                string file = Server.MapPath(string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim(), path.Trim()).Replace("~/", "./"));
                // The file is deleted only when it is inside the self picture folder and exists;
                // otherwise nothing happens.
                if (IsInFolder(SelfPictureUploadFilePath, file) && File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            else
            {
                string file = Server.MapPath(string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim() + b, c).Replace("~/", "./"));
                if (IsInFolder(SelfPictureUploadFilePath, file) && File.Exists(file))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Both paths go through GetFullPath, so ".." segments are collapsed before the prefix
        /// test. The test ignores case.
        /// </summary>
        private bool IsInFolder(string folderVirtualPath, string physicalPath)
        {
            string root = Path.GetFullPath(Server.MapPath(folderVirtualPath));
            // The trailing separator keeps a sibling such as "...\ViewSetupOld\a.png" from
            // matching the root "...\ViewSetup".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(physicalPath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// XML数据加载
        /// </summary>
        public void LoadData()
        {
            // Reads the row at position ID, so it throws when ID is -1 or past the last row. Five
            // columns are copied into the text boxes.
            txtdescription.Text =ds.Tables[0].Rows[ID]["description"].ToString() ;
            txtname.Text = ds.Tables[0].Rows[ID]["name"].ToString();
            txtprepicture.Text = ds.Tables[0].Rows[ID]["prepicture"].ToString();
            txtpsdPictrue.Text = ds.Tables[0].Rows[ID]["psdPictrue"].ToString();
            txtselfPicture.Text = ds.Tables[0].Rows[ID]["selfPicture"].ToString();

            string picSelf = string.Empty;

            string selfpiclj = ds.Tables[0].Rows[ID]["selfPicture"].ToString();
            string selfpiclj1 = string.Empty;
            string selfpiclj2 = string.Empty;
            // Same last-'/' split as Deletepic. The Trim applies only to this test; the substrings
            // use the untrimmed value.
            if (selfpiclj.Trim().Split('/').Count() != 1)
            {
                selfpiclj1 = selfpiclj.Substring(0, selfpiclj.LastIndexOf('/')) + "/";
                selfpiclj2 = selfpiclj.Substring(selfpiclj.LastIndexOf('/') + 1);
            }
            else
            {
                selfpiclj2 = selfpiclj;
            }
            if (selfpiclj.Trim().Split('/').Count() != 1)
            {

                // With the folder ending in '/', "sub/x" combines to
                // "~/UserFiles/ViewSetup/sub/x.png" when not in cloud mode.
                picSelf = Path.Combine(SelfPictureUploadFilePath + selfpiclj1, string.Format("{0}{1}", selfpiclj2, ".png"));

                if (File.Exists(Server.MapPath(picSelf)))
                {
                    // The img src is a fixed preview icon, and the real picture path, with "~/"
                    // made "./", goes in the imageurl attribute.
                    this.lblselfPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", picSelf.Replace("~/", "./"));
                }
                else
                {
                    // Clears any earlier preview when the PNG doesn't exist.
                    this.lblselfPicture.Text = "";
                }
            }
            else
            {
                picSelf = Path.Combine(SelfPictureUploadFilePath, string.Format("{0}{1}", selfpiclj2, ".png"));

                if (File.Exists(Server.MapPath(picSelf)))
                {
                    this.lblselfPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", picSelf.Replace("~/", "./"));
                }
                else
                {
                    this.lblselfPicture.Text = "";
                }
            }
        }

        #endregion

        #region 按钮事件处理

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            int m;

            // An existing row is updated in place with trimmed text. The new-row branch below
            // stores the text untrimmed.
            if (ID != -1)
            {
                m = ID;
                ds.Tables[0].Rows[m]["name"] = txtname.Text.Trim();
                ds.Tables[0].Rows[m]["prepicture"] = txtprepicture.Text.Trim();
                ds.Tables[0].Rows[m]["description"] = txtdescription.Text.Trim();
                ds.Tables[0].Rows[m]["psdPictrue"] = txtpsdPictrue.Text.Trim();
                ds.Tables[0].Rows[m]["selfPicture"] = txtselfPicture.Text.Trim();
            }
            else
            {
                DataRow dr = ds.Tables[0].NewRow();
                // The new id is the count from the last list load plus one; for example, 5 rows
                // give 6.
                dr["id"] = (RecordCount + 1);
                dr["name"] = txtname.Text;
                dr["prepicture"] = txtprepicture.Text;
                dr["description"] = txtdescription.Text;
                dr["psdPictrue"] = txtpsdPictrue.Text;
                dr["selfPicture"] = txtselfPicture.Text;
                ds.Tables[0].Rows.Add(dr);
            }
            // The file is written before ControlUI(List) rereads it, so the grid shows the saved
            // state.
            WriteXMLInfo();
            
            ControlUI(EnumPageMode.List);
        }


        #endregion

        #region 页面控制属性

        //页面控制函数
        private void ControlUI(EnumPageMode pageMode)
        {
            // List mode reloads the file and shows the grid. Add mode clears the fields and sets
            // ID to -1. Edit mode fills the fields from row ID.
            switch (pageMode)
            {
                case EnumPageMode.List:
                    {
                        ReadXmlInfo();
                        ListPanel.Visible = true;
                        EditPanel.Visible = false;
                        ibtnAdd.Visible = true;
                    }
                    break;
                case EnumPageMode.Add:
                    {
                        ListPanel.Visible = false;
                        EditPanel.Visible = true;
                        ibtnAdd.Visible = false;
                        initTxtTable();
                    }
                    break;
                case EnumPageMode.Edit:
                    {
                        LoadData();
                        EditPanel.Visible = true;
                        ListPanel.Visible = false;
                        ibtnAdd.Visible = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 新增按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }
        #endregion

        #region AJAX上传图片事件

        /// <summary>
        /// 加载广告版位图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void xPrepictureUpload_UploadCompleted(object sender, UploaderEventArgs[] args)
        {
            // The flag starts true and is passed by ref to IsPngPic. When it comes back false, the
            // handler stops before any file is saved.
            bool blIsPngPic = true;//是否符合要求
            IsPngPic(xPrepictureUpload.File.FileName, ref blIsPngPic);//调用函数进行校验
            //如果不符合要求则退出
            if (!blIsPngPic)
            {
                return;
            }
            try
            {
                string fileExt = Path.GetExtension(xPrepictureUpload.File.FileName);
                // The save path is the folder + the prepicture text + the uploaded extension. For
                // example, text "ad1" and file "x.png" give "~/Demo/ViewSetup/ad1.png".
                string savePath = Path.Combine(PrePictureUploadFilePath, string.Format("{0}{1}", txtprepicture.Text.Trim(), fileExt));
                if (!IsInFolder(PrePictureUploadFilePath, Server.MapPath(savePath)))
                {
                    return;
                }
                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(PrePictureUploadFilePath), false);
                // Any existing file at the target is deleted first, so the new upload takes its
                // place.
                if (File.Exists(Server.MapPath(savePath)))
                {
                    File.Delete(Server.MapPath(savePath));
                }

                xPrepictureUpload.File.MoveTo(Server.MapPath(savePath));
                string fileName = Path.GetFileName(savePath);//获取上传的图片名称
                // Only the file name is kept, with backslashes turned into slashes, and it is used
                // to build the preview path.
                ViewState["Prepicture"] = fileName.Replace(@"\", "/");
                string picPrePath = string.Format("{0}{1}", PrePictureUploadFilePath, ViewState["Prepicture"]);
                //label控件显示上传的图片
                lblPrepicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", picPrePath.Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                // Errors from saving are shown as an alert instead of leaving the upload callback.
                Alert(ex);
            }
        }

        /// <summary>
        /// 自助点餐机的图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void xselfPictureUpload_UploadCompleted(object sender, UploaderEventArgs[] args)
        {
            bool blIsPngPic = true;//是否符合要求
            IsPngPic(xselfPictureUpload.File.FileName, ref blIsPngPic);//调用函数进行校验
            //如果不符合要求则退出
            if (!blIsPngPic)
            {
                return;
            }
            try
            {
                string fileExt = Path.GetExtension(xselfPictureUpload.File.FileName);
                string savePath = "";
                string textPath = txtselfPicture.Text.Trim();
                string str1 = "";
                string str2 = "";
                // The self picture text may hold a subfolder. "sub/x" gives str1 = "sub/" and str2
                // = "x", and a value with no '/' leaves both empty.
                if (txtselfPicture.Text.Trim().Split('/').Count() != 1)
                {
                    str1 = textPath.Substring(0, textPath.LastIndexOf('/')) + "/";
                    str2 = textPath.Substring(textPath.LastIndexOf('/') + 1);

                }
                if (txtselfPicture.Text.Trim().Split('/').Count() != 1)
                {
                    savePath = Path.Combine(SelfPictureUploadFilePath + str1, string.Format("{0}{1}", str2, fileExt));
                    if (!IsInFolder(SelfPictureUploadFilePath, Server.MapPath(savePath)))
                    {
                        return;
                    }
                    // The subfolder is appended to the mapped root, so it is created under the
                    // self picture folder before the move.
                    ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(SelfPictureUploadFilePath) + str1, false);
                }
                else
                {

                    savePath = Path.Combine(SelfPictureUploadFilePath, string.Format("{0}{1}", txtselfPicture.Text.Trim(), fileExt));
                    if (!IsInFolder(SelfPictureUploadFilePath, Server.MapPath(savePath)))
                    {
                        return;
                    }
                    ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(SelfPictureUploadFilePath), false);
                }
                if (File.Exists(Server.MapPath(savePath)))
                {
                    File.Delete(Server.MapPath(savePath));
                }

                xselfPictureUpload.File.MoveTo(Server.MapPath(savePath));
                string fileName = Path.GetFileName(savePath);//获取上传的图片名称
                ViewState["selfpicture"] = fileName.Replace(@"\", "/");

                string picPath = "";
                // The preview path is rebuilt with the same subfolder that the file was saved
                // under.
                if (txtselfPicture.Text.Trim().Split('/').Count() != 1)
                {
                    picPath = string.Format("{0}{1}", SelfPictureUploadFilePath + str1, ViewState["selfpicture"]);
                }
                else
                {
                    picPath = string.Format("{0}{1}", SelfPictureUploadFilePath, ViewState["selfpicture"]);
                }
                //label控件显示上传的图片
                lblselfPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", picPath.Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }

        /// <summary>
        /// 上传psd模版
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void xPsdPictureUpload_UploadCompleted(object sender, UploaderEventArgs[] args)
        {
            bool blIsPngPic = true;//是否符合要求
            // The PSD upload is checked by IsPsdPic, but it reuses the same flag variable.
            IsPsdPic(xPsdPictureUpload.File.FileName, ref blIsPngPic);//调用函数进行校验
            //如果不符合要求则退出
            if (!blIsPngPic)
            {
                return;
            }
            try
            {
                string fileExt = Path.GetExtension(xPsdPictureUpload.File.FileName);
                // The PSD and prepicture folders are the same path, so a prepicture "a" and a
                // template "a" differ only by extension.
                string savePath = Path.Combine(PsdPictureUploadFilePath, string.Format("{0}{1}", txtpsdPictrue.Text.Trim(), fileExt));
                if (!IsInFolder(PsdPictureUploadFilePath, Server.MapPath(savePath)))
                {
                    return;
                }
                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(PsdPictureUploadFilePath), false);
                if (File.Exists(Server.MapPath(savePath)))
                {
                    File.Delete(Server.MapPath(savePath));
                }

                xPsdPictureUpload.File.MoveTo(Server.MapPath(savePath));
                string fileName = Path.GetFileName(savePath);//获取上传的图片名称
                ViewState["Psdpicture"] = fileName.Replace(@"\", "/");
                string picPsdPath = string.Format("{0}{1}", PsdPictureUploadFilePath, ViewState["Psdpicture"]);
                //label控件显示上传的图片
                lblPsdPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", picPsdPath.Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }
        #endregion

        #region  基础功能

        public string GetPrePicturePath(string sPath)
        {
            // Always appends ".png", whatever extension was uploaded. For example, "ad1" gives
            // "./Demo/ViewSetup/ad1.png".
            return string.Format("{0}{1}.png", PrePictureUploadFilePath.Trim(), sPath.Trim()).Replace("~/", "./");
        }
        public string GetPsdPicturePath(string sPath)
        {
            // Returns an HTML link to the .psd file when it exists on disk; otherwise it returns
            // plain text.
            if (File.Exists(Server.MapPath(string.Format("{0}{1}.psd", PsdPictureUploadFilePath.Trim(), sPath.Trim()).Replace("~/", "./"))))
            {
                return "<a href='" + string.Format("{0}{1}.psd", PsdPictureUploadFilePath.Trim(), sPath.Trim()).Replace("~/", "./") + "'> 下载 </a>";
            }
            else
            {
                return "暂无模板";
            }
        }

        public string GetSelfPicturePath(string sPath)
        {
            string a = sPath;
            string b = string.Empty;
            string c = string.Empty;
            // The first test trims the value and the second doesn't, so a value with no '/'
            // returns the trimmed name, while a value with a '/' uses the untrimmed parts.
            if (sPath.Trim().Split('/').Count() != 1)
            {
                b = a.Substring(0, a.LastIndexOf('/')) + "/";
                c = a.Substring(a.LastIndexOf('/') + 1);
            }
            if (sPath.Split('/').Count() == 1)
            {
                return string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim(), sPath.Trim()).Replace("~/", "./");
            }
            else
            {
                return string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim() + b, c).Replace("~/", "./");
            }
        }
        /// <summary>
        /// 检测是否存在指定的自助点餐机打印的图片
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public bool HasSelfPicturePath(string sPath)
        {
            string textpath = sPath;
            string str1 = "";
            string str2 = "";
            // Same last-'/' split. A value with no '/' is checked as "<folder><value>.png", and
            // "sub/x" is checked as "<folder>sub/x.png".
            if (textpath.Trim().Split('/').Count() != 1)
            {
                str1 = textpath.Substring(0, textpath.LastIndexOf('/')) + "/";
                str2 = textpath.Substring(textpath.LastIndexOf('/') + 1);

            }
            else
            {
                str2 = sPath;
            }
            if (textpath.Split('/').Count() == 1)
            {
                if (File.Exists(Server.MapPath(string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim(), str2).Replace("~/", "./"))))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (File.Exists(Server.MapPath(string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim() + str1, str2).Replace("~/", "./"))))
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
        /// 检测是否存在指定的广告词
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public bool HasPrePicturePath(string sPath)
        {
            // The name is used untrimmed, so surrounding spaces become part of the file name that
            // is checked.
            if (File.Exists(Server.MapPath(string.Format("{0}{1}.png", PrePictureUploadFilePath, sPath).Replace("~/", "./"))))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 广告词上传目录路径
        /// </summary>
        public string PrePictureUploadFilePath
        {
            get
            {
                // string.Format with no arguments returns the format text unchanged.
                return string.Format("~/Demo/ViewSetup/", new object[0]);
            }
        }
        /// <summary>
        /// 模版图片上传目录路径
        /// </summary>
        public string PsdPictureUploadFilePath
        {
            get
            {
                return string.Format("~/Demo/ViewSetup/", new object[0]);
            }
        }
        /// <summary>
        /// 自助点餐袋图片上传目录路径
        /// </summary>
        public string SelfPictureUploadFilePath
        {
            get
            {
                // In cloud mode, each department gets its own folder; for example, DepartmentID 12
                // gives "~/UserFiles/12/ViewSetup/". The XML file itself is the same for all
                // departments.
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/ViewSetup/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/ViewSetup/", new object[0]);
                }
            }
        }
        //文件下载
        public void FileDownload(string FullFileName, string OriginalFileName)
        {
            try
            {
                // When the file is missing, the user gets an alert and no response headers are
                // changed.
                if (!File.Exists(FullFileName))
                {
                    Alert("暂无模板");
                }
                else
                {
                    FileInfo fi = new FileInfo(FullFileName);

                    string strContentType;
                    // Matching is case-sensitive, so ".PSD" falls through to
                    // application/octet-stream.
                    switch (fi.Extension)
                    {
                        case ".asf":
                            strContentType = "video/x-ms-asf";
                            break;
                        case ".jpg":
                            strContentType = "image/jpeg";
                            break;
                        case ".psd":
                            strContentType = "image/psd";
                            break;
                        case ".jpeg":
                            strContentType = "image/jpeg";
                            break;
                        case ".gif":
                            strContentType = "image/gif";
                            break;
                        case ".pdf":
                            strContentType = "application/pdf";
                            break;
                        case ".avi":
                            strContentType = "video/avi";
                            break;
                        case ".doc":
                            strContentType = "application/msword";
                            break;
                        case ".zip":
                            strContentType = "application/zip";
                            break;
                        case ".rar":
                            strContentType = "application/rar";
                            break;
                        case ".xls":
                            strContentType = "application/vnd.ms-excel";
                            break;
                        case ".wav":
                            strContentType = "audio/wav";
                            break;
                        case ".mp3":
                            strContentType = "audio/mpeg3";
                            break;
                        case ".mpg":
                            strContentType = "audio/mpeg";
                            break;
                        case ".rtf":
                            strContentType = "application/rtf";
                            break;
                        case ".htm":
                            strContentType = "text/html";
                            break;
                        case ".html":
                            strContentType = "text/html";
                            break;
                        case ".asp":
                            strContentType = "text/asp";
                            break;
                        default:
                            strContentType = "application/octet-stream";
                            break;
                    }
                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.ClearHeaders();
                    // With buffering off, the file streams out as it is written. The attachment
                    // name is the URL-encoded original name plus the stored file's extension; for
                    // example, "a1" becomes "a1.psd".
                    HttpContext.Current.Response.Buffer = false;
                    HttpContext.Current.Response.ContentType = strContentType;
                    HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename={0}", HttpContext.Current.Server.UrlEncode(OriginalFileName + fi.Extension)));
                    HttpContext.Current.Response.ContentEncoding = System.Text.Encoding.UTF8;
                    HttpContext.Current.Response.AppendHeader("Content-Length", fi.Length.ToString());
                    HttpContext.Current.Response.WriteFile(FullFileName);
                    HttpContext.Current.Response.Flush();
                    // Response.End stops the request here, which skips the rest of the page life
                    // cycle, including the ControlUI call in the row command handler.
                    HttpContext.Current.Response.End();

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        #endregion
    }
}
