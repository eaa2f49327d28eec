/*
 * Maintains a list of visual setting entries kept in App_Data/ViewSetUp.xml, each with an uploaded
 * preview image, a PSD template and a button image that may sit in a subfolder. The XML is held in
 * one static DataSet that ReadXmlInfo reloads and WriteXMLInfo saves. Grid commands pick rows by
 * position, stored in ViewState as ID, and saving either updates that row or appends a new one
 * when ID is -1. ControlUI switches between the list and edit panels and rereads the file whenever
 * the list is shown. Upload handlers name each file after the matching text box, and the grid
 * helper methods rebuild the same paths to show links and previews.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telveDor;
using System.Linq;
using CmsManageFramework;
using CuteWebUI;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace melvaTorManagementWeb
{
    /// <summary>
    /// 视觉设定
    /// </summary>
    public class ViewSetUp : PageBase
    {
        protected ImageButton ibtnAdd;
        protected HtmlGenericControl ListPanel;
        protected GridView gvViewSetUp;
        protected HtmlGenericControl EditPanel;
        protected Label lblOperateMode;
        protected TextBox txtname;
        protected TextBox txtprepicture;
        protected UploadPersistedFile xPrepictureUpload;
        protected Label lblPrepicture;
        protected TextBox txtdescription;
        protected TextBox txtpsdPictrue;
        protected UploadPersistedFile xPsdPictureUpload;
        protected Label lblPsdPicture;
        protected TextBox txtselfPicture;
        protected UploadPersistedFile xselfPictureUpload;
        protected Label lblselfPicture;
        protected Button lbtnSave;
        protected Button lbtnCancel;

        /// <summary>
        /// The path is relative to the requested page, since Server.MapPath resolves a path without
        /// a leading slash or tilde against the current request's folder.
        /// </summary>
        private static string url = "App_Data/ViewSetUp.xml";
        /// <summary>
        /// The DataSet is static, so every request and user shares one in-memory copy. ReadXmlInfo
        /// reloads it from the file, and the edit and save handlers use whatever it holds at that
        /// moment. A request holds it for its whole run (ProcessRequest).
        /// </summary>
        private static DataSet ds = new DataSet();

        /// <summary>
        /// Locks the shared DataSet around the whole page life cycle. Requests to this page
        /// therefore run one at a time, and a reload's Tables.Clear cannot interleave with another
        /// request's edit or save.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            lock (ds)
                base.ProcessRequest(context);
        }
        #region 属性

        /// <summary>
        /// Holds the position of the edited row in ds.Tables[0].Rows, not the row's id column; -1
        /// means the edit panel is adding a new entry. Reading it before anything has set it
        /// throws, because ViewState holds no value then.
        /// </summary>
        private int ID
        {
            get
            {
                return int.Parse(ViewState["ID"].ToString());
            }
            set
            {
                ViewState["ID"] = value;
            }
        }

        /// <summary>
        /// 记录数量
        /// </summary>
        public int RecordCount
        {
            // ReadXmlInfo sets this to the table's row count, and saving a new row uses it to give
            // that row the id RecordCount + 1. It is stored as a string in ViewState.
            get { return int.Parse(ViewState["RecordCount"].ToString()); }
            set { ViewState["RecordCount"] = value.ToString(); }
        }

        #endregion 
        #region 页面加载
        /// <summary>
        /// The first request shows the list, which reads the XML file. Later requests rely on the
        /// grid's view state and on handlers calling ControlUI again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //页面状态
                PageState.SetPageState(Request.Url.ToString());
                ControlUI(EnumPageMode.List);
            }
        }
        #endregion
        #region 读取XML文件1

        /// <summary>
        /// Clearing first matters because ReadXml into a DataSet that already holds the tables adds
        /// rows to them. After the reload, the first table feeds the grid and RecordCount. A
        /// missing or unreadable file makes ReadXml throw.
        /// </summary>
        public void ReadXmlInfo()
        {
            ds.Tables.Clear();
            ds.ReadXml(Server.MapPath(url));
            gvViewSetUp.DataSource = ds.Tables[0].DefaultView;

            RecordCount = ds.Tables[0].Rows.Count;
            gvViewSetUp.DataBind();
        }
        #endregion
        #region 初始化输入框

        /// <summary>
        /// Empties the edit fields and sets ID to -1, so the next save appends a row instead of
        /// overwriting one.
        /// </summary>
        public void initTxtTable()
        {
            txtdescription.Text = "";
            txtname.Text = "";
            txtprepicture.Text = "";
            txtpsdPictrue.Text = "";
            txtselfPicture.Text = "";
            ID = -1;
        }
        #endregion

        /// <summary>
        /// Writes the whole DataSet back over the file, including every row changed in memory by
        /// other handlers.
        /// </summary>
        public void WriteXMLInfo()
        {
            ds.WriteXml(Server.MapPath(url));
        }
        #region GridView事件

        /// <summary>
        /// GridView行命令事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvViewSetUp_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView g = (GridView)sender;
            // The command name is lowered first, so the markup may use any case. Each case returns
            // once the panels are set.
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    // The argument is a row position that becomes ID. LoadData fills the fields
                    // from that row, and ControlUI(Edit) loads them again while showing the edit
                    // panel.
                    initTxtTable();
                    //编辑
                    ID = int.Parse(e.CommandArgument.ToString());
                    // 编辑页面数据加载
                    LoadData();
                    ControlUI(EnumPageMode.Edit);
                    return;
                case "del":
                    // Removes only the matching button image file, by the same path rule as
                    // GetSelfPicturePath; the list is then reread from the XML.
                    Deletepic(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.List);
                    return;
                case "down":
                    //psd文件路径
                    string fullFileName = Server.MapPath(string.Format(@"{0}{1}.psd", PsdPictureUploadFilePath.Trim(), e.CommandArgument.ToString().Trim()).Replace("~/", "./"));
                    if (IsInsideFolder(Server.MapPath(PsdPictureUploadFilePath.Trim().Replace("~/", "./")), fullFileName))
                    {
                        FileDownload(fullFileName, e.CommandArgument.ToString());
                    }
                    else
                    {
                        Alert("暂无模板");
                    }
                    // When the file is sent, FileDownload ends the response, so this line runs
                    // only after an alert.
                    ControlUI(EnumPageMode.List);
                    return;

            }
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除一行数据
        /// </summary>
        public void Delete(int id)
        {
            // Removes the row by position, not by its id column, then saves and reloads so the
            // grid and RecordCount match the file.
            ds.Tables[0].Rows.RemoveAt(id);
            //更新XML
            WriteXMLInfo();
            //重新加载更新数据
            ReadXmlInfo();
        }
        #endregion

        #region 删除图片
        public void Deletepic(string path)
        {
           
            // One segment means a plain name in the button image folder. More segments are split
            // at the last slash into a subfolder prefix and a file name. Example: btn/home gives
            // selfPicture btn/ and fileName home, so the target is
            // ~/UserFiles/ViewSetup/btn/home.png, with the department folder added in Cloud mode.
            string[] strs = path.Split('/');
            string myPath = path;
            string selfPicture = "";
            string fileName = "";
            if (strs.Count() != 1)
            {

                selfPicture = myPath.Substring(0, myPath.LastIndexOf('/')) + "/";
                fileName = myPath.Substring(myPath.LastIndexOf('/') + 1);
            }
            string baseFolder = Server.MapPath(SelfPictureUploadFilePath.Trim().Replace("~/", "./"));
            if (strs.Count() == 1)
            {
                string target = Server.MapPath(string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim(), path.Trim()).Replace("~/", "./"));
                // Nothing is deleted, and no message is shown, when the target resolves outside
                // the folder or does not exist.
                if (IsInsideFolder(baseFolder, target) && File.Exists(target))
                {
                    File.Delete(target);
                }
            }
            else
            {
                string target = Server.MapPath(string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim() + selfPicture, fileName).Replace("~/", "./"));
                if (IsInsideFolder(baseFolder, target) && File.Exists(target))
                {
                    File.Delete(target);
                }
            }
        }

        private static bool IsInsideFolder(string baseFolder, string fullPath)
        {
            // GetFullPath normalises both paths so that .. segments are resolved first. The root
            // gets one trailing separator so that a sibling such as ViewSetupOld does not pass as
            // inside ViewSetup, and the comparison ignores case. Example: a path ending in
            // ViewSetup\..\web.config resolves beside the folder and returns false.
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(fullPath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        #endregion 
        #region 加载处理
        /// <summary>
        /// 载入数据
        /// </summary>
        public void LoadData()
        {
            // Reads the row at position ID, so ID must already be set and inside the table's
            // range. The preview label is filled only when the matching .png exists.
            txtdescription.Text = ds.Tables[0].Rows[ID]["description"].ToString();
            txtname.Text = ds.Tables[0].Rows[ID]["name"].ToString();
            txtprepicture.Text = ds.Tables[0].Rows[ID]["prepicture"].ToString();
            txtpsdPictrue.Text = ds.Tables[0].Rows[ID]["psdPictrue"].ToString();
            txtselfPicture.Text = ds.Tables[0].Rows[ID]["selfPicture"].ToString();
            string path = "";
            string myPath = ds.Tables[0].Rows[ID]["selfPicture"].ToString();
            string selfPicture = "";
            string fileName = "";
            // Uses the same split rule as Deletepic: a single segment is the file name, and
            // otherwise the part before the last slash becomes a subfolder.
            if (myPath.Trim().Split('/').Count() != 1)
            {

                selfPicture = myPath.Substring(0, myPath.LastIndexOf('/')) + "/";
                fileName = myPath.Substring(myPath.LastIndexOf('/') + 1);
            }
            else
            {
                fileName = myPath;
            }
            if (myPath.Trim().Split('/').Count() != 1)
            {
                // The folder already ends with a slash, so Path.Combine adds no separator:
                // ~/UserFiles/ViewSetup/ plus btn/ and home.png gives
                // ~/UserFiles/ViewSetup/btn/home.png.
                path = Path.Combine(SelfPictureUploadFilePath + selfPicture, string.Format("{0}{1}", fileName, ".png"));
                if (File.Exists(Server.MapPath(path)))
                {

                    // The real image path goes in the imageurl attribute while src shows a
                    // placeholder, and the ~/ prefix is turned into ./ for the browser.
                    lblselfPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", path.Replace("~/", "./"));

                }
                else
                {
                    lblselfPicture.Text = "";
                }
            }
            else
            {
                path = Path.Combine(SelfPictureUploadFilePath, string.Format("{0}{1}", fileName, ".png"));
                if (File.Exists(Server.MapPath(path)))
                {

                    lblselfPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", path.Replace("~/", "./"));

                }
                else
                {
                    lblselfPicture.Text = "";
                }

            }

            

        }

        #endregion
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // Edit mode overwrites the fields of the row at position ID with trimmed text. Add
            // mode appends a row whose id is one past the count read at the last reload, so 4 rows
            // give id 5. File names kept in ViewState by the uploads are not stored; the row takes
            // the text box values, which the upload handlers also used to name the files.
            if (ID != -1)
            {
                int i = ID;
                ds.Tables[0].Rows[i]["name"] = txtname.Text.Trim();
                ds.Tables[0].Rows[i]["prepicture"] = txtprepicture.Text.Trim();
                ds.Tables[0].Rows[i]["description"] = txtdescription.Text.Trim();
                ds.Tables[0].Rows[i]["psdPictrue"] = txtpsdPictrue.Text.Trim();
                ds.Tables[0].Rows[i]["selfPicture"] = txtselfPicture.Text.Trim();
     
            }
            else
            {
                DataRow row = ds.Tables[0].NewRow();
                row["id"]=RecordCount + 1;
                row["name"] = txtname.Text;
                row["prepicture"] = txtprepicture.Text;
                row["description"] = txtdescription.Text;
                row["psdPictrue"] = txtpsdPictrue.Text;
                row["selfPicture"] = txtselfPicture.Text;
                ds.Tables[0].Rows.Add(row);

            }
            //xml写入
            WriteXMLInfo();
            // Showing the list rereads the file just written, so the grid and RecordCount reflect
            // the save.
            ControlUI(EnumPageMode.List);

        }
        #region 界面显示控制
        /// <summary>
        /// 基本数据控制
        /// </summary>
        /// <param name="pageMode">枚举参数</param>
        private void ControlUI(EnumPageMode pageMode)
        {
            // Unknown modes change nothing. List is the only mode that rereads the XML; Edit
            // expects ID to be set already, and Add resets it to -1 through initTxtTable.
            switch (pageMode)
            {
                default:
                    return;
                case EnumPageMode.List:
                    ReadXmlInfo();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    break;

                case EnumPageMode.Add:
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    initTxtTable();
                    break;

                case EnumPageMode.Edit:
                   
                    LoadData();
                    EditPanel.Visible = true;
                    ListPanel.Visible = false;
                    ibtnAdd.Visible = false;
                    break;

            }
        }
        #endregion
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }

        #region 图片上传
        /// <summary>
        /// 预览图片上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void xPrepictureUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            // If IsPngPic clears the flag for the uploaded name, the upload is dropped without a
            // message.
            bool isPng = true;
            IsPngPic(xPrepictureUpload.File.FileName, ref isPng);
            if (!isPng)
            {
                return;
            }
            try
            {

                string fileExt = Path.GetExtension(this.xPrepictureUpload.File.FileName);//上传文件的扩展名
                //定义上传文件存放的路径
                string newFile = Path.Combine(PrePictureUploadFilePath, string.Format("{0}{1}", txtprepicture.Text.Trim(), fileExt));
                // The target name comes from the text box, not from the uploaded file, so the name
                // must be typed before uploading; set_a with an uploaded x.png gives
                // ~/Demo/ViewSetup/set_a.png. A name that resolves outside the folder drops the
                // upload.
                if (!IsInsideFolder(Server.MapPath(PrePictureUploadFilePath), Server.MapPath(newFile)))
                {
                    return;
                }
                //建立上传路径
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(PrePictureUploadFilePath), false);
                //如果存在文件,删除
                if (File.Exists(Server.MapPath(newFile)))
                {
                    // An existing file with the same name is removed first, so a new upload
                    // replaces it.
                    File.Delete(Server.MapPath(newFile));
                }


                this.xPrepictureUpload.File.MoveTo(Server.MapPath(newFile));

                string fileName = Path.GetFileName(newFile);
                // Only the bare file name is kept in ViewState; the preview below joins it back
                // onto the folder.
                ViewState["Prepicture"] = fileName.Replace("\\", "/");
                string imgsrc = string.Format("{0}{1}", PrePictureUploadFilePath, ViewState["Prepicture"]);
                this.lblPrepicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", imgsrc.Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
            }

        }

        /// <summary>
        /// 自适应按钮图片上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void xselfPictureUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool isPng = true;
            IsPngPic(xselfPictureUpload.File.FileName, ref isPng);
            if (!isPng)
            {
                return;
            }
            try
            {

                string fileExt = Path.GetExtension(this.xselfPictureUpload.File.FileName);//上传文件的扩展名
                //定义上传文件存放的路径
                string newFile = string.Empty;
                string s1 = txtselfPicture.Text.Trim();
                string s2 = "";
                string fileName = "";
                // Uses the same split as Deletepic: btn/home gives the subfolder s2 btn/ and the
                // name home, and the file goes under that subfolder, while a plain name goes in
                // the folder itself. Both branches return without saving if the result lies
                // outside the base folder.
                if (txtselfPicture.Text.Trim().Split('/').Count() != 1)
                {
                    s2 = s1.Substring(0, s1.LastIndexOf('/')) + "/";
                    fileName = s1.Substring(s1.LastIndexOf('/') + 1);
                }
                if (txtselfPicture.Text.Trim().Split('/').Count() != 1)
                {
                    newFile = Path.Combine(SelfPictureUploadFilePath + s2, string.Format("{0}{1}", fileName, fileExt));//上传文件的路径
                    if (!IsInsideFolder(Server.MapPath(SelfPictureUploadFilePath), Server.MapPath(newFile)))
                    {
                        return;
                    }
                    //建立上传路径
                    E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(SelfPictureUploadFilePath) + s2, false);
                }
                else
                {
                    newFile = Path.Combine(SelfPictureUploadFilePath, string.Format("{0}{1}", txtselfPicture.Text.Trim(), fileExt));//上传文件的路径
                    if (!IsInsideFolder(Server.MapPath(SelfPictureUploadFilePath), Server.MapPath(newFile)))
                    {
                        return;
                    }
                    //建立上传路径
                    E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(SelfPictureUploadFilePath), false);
                }

                //如果存在文件,删除
                if (File.Exists(Server.MapPath(newFile)))
                {
                    File.Delete(Server.MapPath(newFile));
                }


                this.xselfPictureUpload.File.MoveTo(Server.MapPath(newFile));

                string Ffilename = Path.GetFileName(newFile);
                ViewState["selfpicture"] = Ffilename.Replace("\\", "/");
                string imgsrc = "";
                // The preview path is rebuilt with the same subfolder, so it points at the file
                // just written.
                if (txtselfPicture.Text.Trim().Split('/').Count() != 1)
                {
                    imgsrc = string.Format("{0}{1}", SelfPictureUploadFilePath + s2, ViewState["selfpicture"]);
                }
                else
                {
                    imgsrc = string.Format("{0}{1}", SelfPictureUploadFilePath, ViewState["selfpicture"]);
                }
                this.lblselfPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", imgsrc.Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
            }

        }


        /// <summary>
        ///  psd文件模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void xPsdPictureUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool isPsd = true;
            IsPsdPic(xPsdPictureUpload.File.FileName, ref isPsd);
            if (!isPsd)
            {
                return;
            }
            try
            {

                // Follows the same steps as the preview upload, gated by IsPsdPic and named after
                // txtpsdPictrue. It shares the ~/Demo/ViewSetup/ folder, so the template and the
                // preview differ only by extension.
                string fileExt = Path.GetExtension(this.xPsdPictureUpload.File.FileName);//上传文件的扩展名
                //定义上传文件存放的路径
                string newFile = Path.Combine(PsdPictureUploadFilePath, string.Format("{0}{1}", txtpsdPictrue.Text.Trim(), fileExt));
                if (!IsInsideFolder(Server.MapPath(PsdPictureUploadFilePath), Server.MapPath(newFile)))
                {
                    return;
                }
                //建立上传路径
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(PsdPictureUploadFilePath), false);
                //如果存在文件,删除
                if (File.Exists(Server.MapPath(newFile)))
                {
                    File.Delete(Server.MapPath(newFile));
                }


                this.xPsdPictureUpload.File.MoveTo(Server.MapPath(newFile));

                string fileName = Path.GetFileName(newFile);
                ViewState["Psdpicture"] = fileName.Replace("\\", "/");
                string imgsrc = string.Format("{0}{1}", PsdPictureUploadFilePath, ViewState["Psdpicture"]);
                this.lblPsdPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", imgsrc.Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
            }

        }

        //显示文件的路径
        public string GetPrePicturePath(string sPath)//sPath=set_prepicture          
        {
            // Builds the browser path of a preview image for the grid, with .png and without
            // checking that the file exists; set_a gives ./Demo/ViewSetup/set_a.png.
            return string.Format("{0}{1}.png", PrePictureUploadFilePath.Trim(), sPath.Trim()).Replace("~/", "./");

        }

        //显示psd文件
        public string GetPsdPicturePath(string sPath)//sPath=set_prepicture          
        {
            // Returns a download link when the .psd exists, and otherwise the plain text that is
            // shown in place of a link.
            if (File.Exists(Server.MapPath(string.Format("{0}{1}.psd", PsdPictureUploadFilePath.Trim(), sPath.Trim()).Replace("~/", "./"))))
            {
                return "<a href='" + string.Format("{0}{1}.psd", PsdPictureUploadFilePath.Trim(), sPath.Trim()).Replace("~/", "./") + "'> 下载 </a>"
                ;
            }
            else
            {
                return "暂无模板";
            }
        }

        //显示自适应按钮的路径
        public string GetSelfPicturePath(string sPath)//sPath=set_prepicture          
        {
            string splitPath = sPath;
            string path = "";
            string fileName = "";
            // Applies the same split rule as Deletepic and returns the browser path with ./ in
            // place of ~/.
            if (sPath.Trim().Split('/').Count() != 1)
            {
                path = splitPath.Substring(0, splitPath.LastIndexOf('/')) + "/";
                fileName = splitPath.Substring(splitPath.LastIndexOf('/') + 1);
            }

            if (sPath.Split('/').Count() == 1)
                return string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim(), sPath.Trim()).Replace("~/", "./");
            else
                return string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim() + path, fileName).Replace("~/", "./");
        }

         /// <summary>
         /// Reports whether the .png found by the same split rule exists on disk.
         /// </summary>
         public bool HasSelfPicturePath(string sPath)//sPath=set_prepicture          
        {
            string splitPath = sPath;
            string path = "";
            string fileName = "";
            if (splitPath.Trim().Split('/').Count() != 1)
            {
                path = splitPath.Substring(0, splitPath.LastIndexOf('/')) + "/";
                fileName = splitPath.Substring(splitPath.LastIndexOf('/') + 1);
            }
            else
            {
                fileName = sPath ;
            }

			if (splitPath.Split('/').Count() == 1)
            {
                if (File.Exists(Server.MapPath(string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim(), fileName).Replace("~/", "./"))))
                {
                    return true;
                }
			}
			else
			{
                if (File.Exists(Server.MapPath(string.Format("{0}{1}.png", SelfPictureUploadFilePath.Trim() + path, fileName).Replace("~/", "./"))))
                {
                    return true;
                }
				
			}
			return false;
		}

       

        #region  文件保存路径
        /// <summary>
        /// 预览图上传保存路径
        /// </summary>
        public string PrePictureUploadFilePath
        {
            get { return string.Format("~/Demo/ViewSetup/");}
        }

        /// <summary>
        /// Psd文件上传保存路径
        /// </summary>
        public string PsdPictureUploadFilePath
        {
            get { return string.Format("~/Demo/ViewSetup/"); }
        }

        /// <summary>
        /// 自适应按钮图片上传保存路径
        /// </summary>
        public string SelfPictureUploadFilePath
        {
            get
            {
                // In Cloud mode each department gets its own folder, so the same entry name can
                // point to different files for different departments; otherwise all departments
                // share one folder.
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/ViewSetup/", UserState.DepartmentID);
                }
                return string.Format("~/UserFiles/ViewSetup/");
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Unlike the other helpers, this one does not trim sPath.
        /// </summary>
        public bool HasPrePicturePath(string sPath)//sPath=set_prepicture          
        {
            if (File.Exists(Server.MapPath(string.Format("{0}{1}.png", PrePictureUploadFilePath, sPath).Replace("~/", "./"))))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region 下载模板

        /// <summary>
        /// Sends the file as an attachment named OriginalFileName plus the file's own extension,
        /// URL-encoded. A missing file only produces an alert.
        /// </summary>
        public void FileDownload(string FullFileName, string OriginalFileName)
        {
            try
            {
                if (!File.Exists(FullFileName))
                {
                    Alert("暂无模板");
                }
                else
                {
                    FileInfo file = new FileInfo(FullFileName);
                    #region CONTENT-TYPE判读
                    String fileExtension = "";
                    // The switch compares the extension exactly as stored, so case matters: .PSD
                    // falls through to application/octet-stream.
                    switch (file.Extension)
                    {
                        case ".asf": fileExtension = "video/x-ms-asf";
                            break;
                        case ".jpg": fileExtension = "image/jpeg";
                            break;
                        case ".psd": fileExtension = "image/psd";
                            break;
                        case ".jpeg": fileExtension = "image/jpeg";
                            break;
                        case ".gif": fileExtension = "image/gif";
                            break;
                        case ".pdf": fileExtension = "application/pdf";
                            break;
                        case ".avi": fileExtension = "video/avi";
                            break;
                        case ".doc": fileExtension = "application/msword";
                            break;
                        case ".zip": fileExtension = "application/zip";
                            break;
                        case ".rar": fileExtension = "application/rar";
                            break;
                        case ".xls": fileExtension = "application/vnd.ms-excel";
                            break;
                        case ".wav": fileExtension = "audio/wav";
                            break;
                        case ".mp3": fileExtension = "audio/mpeg3";
                            break;
                        case ".mpg": fileExtension = "audio/mpeg";
                            break;
                        case ".rtf": fileExtension = "application/rtf";
                            break;
                        case ".htm": fileExtension = "text/html";
                            break;
                        case ".html": fileExtension = "text/html";
                            break;
                        case ".asp": fileExtension = "text/asp";
                            break;
                        default: fileExtension = "application/octet-stream";
                            break;
                    }
                    #endregion
                    #region 输出到客户端（浏览器下载）
                    System.Web.HttpContext.Current.Response.Clear();
                    System.Web.HttpContext.Current.Response.ClearHeaders();
                    // With buffering off and Content-Length taken from the file size, WriteFile
                    // streams the file as it is. Response.End then stops the rest of the page,
                    // including ControlUI in the caller.
                    System.Web.HttpContext.Current.Response.Buffer = false;
                    System.Web.HttpContext.Current.Response.ContentType = fileExtension;
                    System.Web.HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename={0}", System.Web.HttpContext.Current.Server.UrlEncode(OriginalFileName + file.Extension)));
                    System.Web.HttpContext.Current.Response.ContentEncoding = Encoding.UTF8;
                    System.Web.HttpContext.Current.Response.AppendHeader("Content-Length", file.Length.ToString());
                    System.Web.HttpContext.Current.Response.WriteFile(FullFileName);
                    System.Web.HttpContext.Current.Response.Flush();
                    System.Web.HttpContext.Current.Response.End();
                    #endregion
                }
            }
            catch (System.Exception ex)
            {
                // Rethrows to the caller; the ThreadAbortException raised by Response.End also
                // passes through here.
                throw ex;
            }

        }
        #endregion
    }
}
