/*
 * Manages a tree of departments on an admin page: it lists departments in a Telerik tree, shows
 * the clicked one's details, and lets the user edit, delete or add a child, with one optional
 * picture per department. Page_Load sets the page state, enables buttons from the user's privilege
 * bits and builds the root nodes. Clicking a node stores its IDs in ViewState and fills both the
 * read-only literals and the edit fields through Loadsingle. The edit, add and delete handlers
 * depend on that stored selection. Deeper levels are fetched on demand through the static
 * GetDepartments web method. ControlUi switches which panel is shown after each step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

using System.IO;
using System.Web.Services;

using CmsManageFramework;
using telveDor;
using Karpach.WebControls;
using CuteWebUI;
using System.Data.SqlClient;

namespace melvaTorManagementWeb
{
    public class DepartmentPage : PageBase
    {
        protected global::Telerik.Web.UI.RadTreeView rtvProductCatalog;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl InfoPanel;
        protected global::System.Web.UI.WebControls.Literal ltName;
        protected global::System.Web.UI.WebControls.Literal ltPhone;
        protected global::System.Web.UI.WebControls.Literal ltRemark;
        protected global::System.Web.UI.WebControls.Literal ltPictureUrl;
        protected global::System.Web.UI.WebControls.Literal ltOrderFlag;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnAddChildren;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditForm;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtTel;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.TextBox txtComment;
        protected global::CuteWebUI.UploadPersistedFile xPictureUrlUpload;
        protected global::System.Web.UI.WebControls.Label lblPictureUrl;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbtOrder;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ChildForm;
        protected global::System.Web.UI.WebControls.TextBox txtSubName;
        protected global::System.Web.UI.WebControls.TextBox txtSubTel;
        protected global::System.Web.UI.WebControls.TextBox txtSubCommont;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbtSubOrder;
        protected global::System.Web.UI.WebControls.Button btnAddChild;
        protected global::System.Web.UI.WebControls.Button btnChildCancel;

        /// <summary>
        /// ID of the selected tree node, taken from the first part of the node value
        /// "DepartmentID|ParentID". It is kept in ViewState under "cid" so it survives postbacks.
        /// Null or empty means nothing is selected; Add then creates a root department, and delete
        /// and update stop with an alert.
        /// </summary>
        public string currentId
        {
            get
            {
                return ViewState["cid"] as string;
            }
            set
            {
                ViewState["cid"] = value;
            }
        }

        /// <summary>
        /// Holds viewDepartment.ID (not DepartmentID) of the loaded department, set by Loadsingle.
        /// It is the key in the picture file name "Restaurant{currentCid}.png", used by display,
        /// upload and delete.
        /// </summary>
        public String currentCid
        {
            get
            {
                return ViewState["currentCid"] as string;
            }
            set
            {
                ViewState["currentCid"] = value;
            }
        }

        /// <summary>
        /// The four page states that ControlUi maps to panel visibility: list, add, edit and
        /// details.
        /// </summary>
        public enum EnumPageDisplayMode
        {
            列表,
            新增,
            编辑,
            详情
        }

        /// <summary>
        /// Shows at most one of the three panels: edit shows EditForm, add shows ChildForm, details
        /// shows InfoPanel, and list hides all three so only the tree is left. Each handler calls
        /// this last to set the screen for the next request.
        /// </summary>
        private void ControlUi(EnumPageDisplayMode mode)
        {
            switch (mode)
            {
                case EnumPageDisplayMode.编辑:
                    InfoPanel.Visible = false;
                    EditForm.Visible = true;
                    ChildForm.Visible = false;
                    break;
                case EnumPageDisplayMode.新增:
                    InfoPanel.Visible = false;
                    EditForm.Visible = false;
                    ChildForm.Visible = true;
                    break;
                case EnumPageDisplayMode.详情:
                    InfoPanel.Visible = true;
                    EditForm.Visible = false;
                    ChildForm.Visible = false;
                    break;
                case EnumPageDisplayMode.列表:
                    InfoPanel.Visible = false;
                    EditForm.Visible = false;
                    ChildForm.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Parent ID of the selected node, the second part of the node value, kept in ViewState
        /// under "cpid".
        /// </summary>
        public string currentParentId
        {
            get
            {
                return ViewState["cpid"].ToString();
            }
            set
            {
                ViewState["cpid"] = value;
            }
        }

        /// <summary>
        /// Setup runs only on the first request. On postbacks the tree and the control values come
        /// back from view state, and each handler rebuilds the tree itself after it changes data.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The page state must be set before ModuleItemRightControl, which reads
                // PageState.CurrentModuleItemId to find this module's privileges.
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();

                GetLanguageId();

                LoadRootNodes(rtvProductCatalog, TreeNodeExpandMode.ClientSide);
            }
        }
        /// <summary>
        /// Enables the action buttons from privilege bit masks: 2 is delete, 4 is add and 8 is
        /// edit. Each privilege code is ANDed with the admin's effective code for this module, and
        /// the result must equal the single bit. Example: code 2 with effective code 6 gives 2 and
        /// enables delete. Code 6 with effective code 6 gives 6 and matches none of the three
        /// checks. Any exception is shown as an alert.
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;
                Privilege Privilege = new Privilege();
                Privilege.ConnectString = SiteConfig.ConnectString;
                ModuleItem ModuleItem = new ModuleItem();
                ModuleItem.ConnectString = SiteConfig.ConnectString;
                ModuleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<Privilege> ListPrivilege = Privilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (Privilege Item in ListPrivilege)
                {
                    //删除 2          
                    if ((Item.Code & ModuleItem.EffectiveCode) == 2)
                    {
                        btnDelete.Enabled = true;
                    }
                    //新增 4          
                    if ((Item.Code & ModuleItem.EffectiveCode) == 4)
                    {
                        btnAddChildren.Enabled = true;
                        btnAddChild.Enabled = true;
                    }
                    //修改 8
                    if ((Item.Code & ModuleItem.EffectiveCode) == 8)
                    {
                        btnEdit.Enabled = true;
                        btnUpdate.Enabled = true;
                    }
                }
            }
            catch (Exception ex) { Alert(ex.Message); }
        }

        /// <summary>
        /// Needs a non-empty trimmed child name. After Add it rebuilds the tree and returns to list
        /// mode. Add has already cleared the selection and the form.
        /// </summary>
        protected void btnAddChild_Click(object sender, EventArgs e)
        {
            if (txtSubName.Text.Trim() == "")
            {
                Alert("子类名称不能为空!");
                return;
            }
            Add();
            rtvProductCatalog.Nodes.Clear();
            LoadRootNodes(rtvProductCatalog, TreeNodeExpandMode.ClientSide);
            ControlUi(EnumPageDisplayMode.列表);
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Stops the delete when the user lacks the delete privilege, even if a postback
            // reaches this handler.
            if (!btnDelete.Enabled) return;
            if (currentId == "" || currentId == null)
            {
                Alert("请选择要删除的内容"); return;
            }
            var db = new dbDataContext(SiteConfig.ConnectString);
            // A department can be deleted only when no department with Status above 0 has it as
            // ParentID. This keeps live children from losing their parent.
            var q = db.Department.Where(x => x.ParentID == Guid.Parse(currentId) && (int)x.Status > 0);
            if (q.Count() == 0)
            {
                // Delete clears currentId through Clear but leaves currentCid set. The picture
                // path built next therefore still names the deleted department's file.
                Delete(currentId);
                String filepath = Path.Combine(ViewSetUpFilePath, string.Format("Restaurant{0}.png", currentCid));
                if (File.Exists(Server.MapPath(filepath)))
                {
                    File.Delete(Server.MapPath(filepath));
                }
                // Both keys are reset only after the picture is removed, so no later action
                // targets the deleted department.
                currentCid = null;
                currentId = null;
                ControlUi(EnumPageDisplayMode.列表);
                return;
            }
            Alert("请先删除其所属下级部门!");
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            // The selection and the name are checked here, before Update. Update checks the
            // selection again because it reads ViewState["ID"], which Loadsingle sets.
            if (currentId == "" || currentId == null)
            {
                Alert("请选择目录"); return;
            }
            if (txtName.Text == "" || txtName.Text == null)
            {
                Alert("请输入内容"); return;
            }
            Update();

            // The tree is rebuilt from the database so a renamed or reordered node shows its new
            // values.
            rtvProductCatalog.Nodes.Clear();
            LoadRootNodes(rtvProductCatalog, TreeNodeExpandMode.ClientSide);
            ControlUi(EnumPageDisplayMode.列表);
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            ControlUi(EnumPageDisplayMode.编辑);
        }

        protected void btnAddChildren_Click(object sender, EventArgs e)
        {
            ControlUi(EnumPageDisplayMode.新增);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            ControlUi(EnumPageDisplayMode.详情);
        }

        protected void btnChildCancel_Click(object sender, EventArgs e)
        {
            ControlUi(EnumPageDisplayMode.详情);
        }

        /// <summary>
        /// The node value has the form "DepartmentID|ParentID", built in LoadRootNodes and
        /// GetDepartments. Index 0 becomes the current ID and index 1 the parent ID. The details
        /// panel is then loaded and shown.
        /// </summary>
        protected void rtvProductCatalog_NodeClick(object sender, RadTreeNodeEventArgs e)
        {
            currentId = e.Node.Value.Split('|')[0];
            currentParentId = e.Node.Value.Split('|')[1];
            e.Node.Attributes["OrderNo"].ToString();
            Loadsingle(currentId);
            ControlUi(EnumPageDisplayMode.详情);
        }

        /// <summary>
        /// Creates a department under the selected node. With no selection it passes Guid.Empty as
        /// the parent, which LoadRootNodes treats as a root. The new ID comes back through the ref
        /// Guid?, which starts as Guid.Empty. On success the tree is reloaded and the form and
        /// selection are cleared, so the next add does not reuse this parent.
        /// </summary>
        private void Add()
        {
            Department pDepartment;
            pDepartment = new Department();
            pDepartment.ConnectString = SiteConfig.ConnectString;
            Guid? newDepartmentId = new Guid?(Guid.Empty);
            if (!string.IsNullOrEmpty(currentId))
            {
                if (pDepartment.Add(ref newDepartmentId, new Guid(currentId), txtSubName.Text, 0, rdbtSubOrder.SelectedIndex, "", txtSubTel.Text, txtSubCommont.Text, SiteConfig.DefaultLanguageID, txtCode.Text))
                {
                    rtvProductCatalog.Nodes.Clear();
                    LoadRootNodes(rtvProductCatalog, TreeNodeExpandMode.ClientSide);
                    Clear();
                    Alert("增加成功");
                }
                else
                {
                    Alert("增加失败");
                }
            }
            else
            {
                if (pDepartment.Add(ref newDepartmentId, Guid.Empty, txtSubName.Text, 0, rdbtSubOrder.SelectedIndex, "", txtSubTel.Text, txtSubCommont.Text, SiteConfig.DefaultLanguageID, txtCode.Text))
                {
                    rtvProductCatalog.Nodes.Clear();
                    LoadRootNodes(rtvProductCatalog, TreeNodeExpandMode.ClientSide);
                    Clear();
                    Alert("增加成功");
                }
                else
                {
                    Alert("增加失败");
                }
            }
        }

        /// <summary>
        /// Resets the selection (currentId, currentParentId and ViewState["ID"]) and empties the
        /// edit fields, the add fields and the picture previews. The order radio lists go back to
        /// the first item. currentCid is not cleared here.
        /// </summary>
        private void Clear()
        {
            currentId = null;//清除树节点状态

            currentParentId = null;
            ViewState["ID"] = null;
            txtName.Text = "";
            txtComment.Text = "";
            txtSubCommont.Text = "";
            txtSubName.Text = "";
            lblPictureUrl.Text = "";
            ltPictureUrl.Text = "";
            txtTel.Text = "";
            txtCode.Text = "";
            rdbtOrder.SelectedIndex = 0;
            rdbtSubOrder.SelectedIndex = 0;
        }

        /// <summary>
        /// Deletes a department by its Guid. new Guid throws on text that is not a Guid, and the
        /// catch turns that into an alert. On success the selection is cleared and the tree is
        /// rebuilt.
        /// </summary>
        private void Delete(string strId)
        {
            try
            {
                Department pDepartment = new Department();
                pDepartment.ConnectString = SiteConfig.ConnectString;

                if (pDepartment.Delete(new Guid(strId)))
                {
                    Clear();//清除树节点状态

                    rtvProductCatalog.Nodes.Clear();
                    LoadRootNodes(rtvProductCatalog, TreeNodeExpandMode.ClientSide);
                    Alert("删除成功");
                }
                else
                {
                    Alert("删除失败");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Called from the client when a node whose ExpandMode is WebService expands. It returns
        /// the children of the department in the first part of node.Value, each with the same
        /// "ID|ParentID" value and attributes as the server-built nodes.
        /// </summary>
        [WebMethod]
        public static RadTreeNodeData[] GetDepartments(RadTreeNodeData node)
        {
            Department pDepartment = new Department();
            pDepartment.ConnectString = SiteConfig.ConnectString;

            List<viewDepartment> ListDepartment = pDepartment.List(new Guid(node.Value.Split('|')[0]), SiteConfig.DefaultLanguageID);
            List<RadTreeNodeData> listRTND = new List<RadTreeNodeData>();
            if (ListDepartment != null)
            {
                // Loads the full department list once so that each child can be checked for
                // descendants.
                List<viewDepartment> List = pDepartment.List(SiteConfig.DefaultLanguageID);
                foreach (viewDepartment Item in ListDepartment)
                {
                    RadTreeNodeData RadTreeNodeData = new RadTreeNodeData();
                    RadTreeNodeData.Text = Item.Name;
                    RadTreeNodeData.Value = Item.DepartmentID.ToString() + '|' + Item.ParentID.ToString();
                    RadTreeNodeData.Attributes["Comment"] = Item.Introduction;
                    RadTreeNodeData.Attributes["OrderNo"] = Item.OrderFlag.ToString();
                    RadTreeNodeData.ExpandMode = TreeNodeExpandMode.ClientSide;

                    // Counts the departments whose GlobalPath starts with this child's path and is
                    // longer than it, meaning they lie below it. Example: a child path "0102"
                    // counts "010203" but not "0102" itself or "0103". When any are found, the
                    // node is marked for WebService expansion so the client fetches its children
                    // on demand. Otherwise it stays ClientSide with no children to load.
                    int i = 0;
                    string tempStr = Item.GlobalPath.ToString();
                    var len = tempStr.Length;
                    foreach (viewDepartment items in List)
                    {
                        string itemstr = items.GlobalPath.ToString();
                        if (len < itemstr.Length)
                        {
                            if (tempStr == itemstr.Substring(0, len))
                            {
                                i++;
                            }
                        }
                    }
                    if (i > 0)
                    {
                        RadTreeNodeData.ExpandMode = TreeNodeExpandMode.WebService;
                    }

                    listRTND.Add(RadTreeNodeData);
                }
            }

            return listRTND.ToArray();
        }

        /// <summary>
        /// Builds only the top level of the tree: departments whose ParentID is Guid.Empty or null.
        /// Roots with Depth other than 1 expand through a server postback. Roots at depth 1 use the
        /// given mode, which every caller passes as ClientSide.
        /// </summary>
        private void LoadRootNodes(RadTreeView treeView, TreeNodeExpandMode expandMode)
        {
            Department pDepartment = new Department();
            pDepartment.ConnectString = SiteConfig.ConnectString;
            List<viewDepartment> ListDepartment = pDepartment.List(SiteConfig.DefaultLanguageID);

            if (ListDepartment != null)
            {
                var q = from x in ListDepartment
                        where x.ParentID == Guid.Empty || x.ParentID == null
                        select x;
                foreach (viewDepartment Item in q)
                {
                    RadTreeNode RootNode = new RadTreeNode();
                    RootNode.Text = Item.Name;
                    RootNode.Value = Item.DepartmentID.ToString() + '|' + Item.ParentID.ToString();
                    RootNode.Attributes["Comment"] = Item.Introduction;
                    RootNode.Attributes["OrderNo"] = Item.OrderFlag.ToString();
                    if (Item.Depth != 1)
                    {
                        RootNode.ExpandMode = TreeNodeExpandMode.ServerSide;
                    }
                    else
                    {
                        RootNode.ExpandMode = expandMode;
                    }
                    treeView.Nodes.Add(RootNode);
                }
            }
        }

        /// <summary>
        /// Loads one department and fills two views. HTML-encoded literals go to the details panel
        /// and raw values go to the edit textboxes. DepartmentID goes into ViewState["ID"] for
        /// Update, and ID becomes currentCid for the picture file name.
        /// </summary>
        private void Loadsingle(string strId)
        {
            try
            {
                Department pDepartment = new Department();
                pDepartment.ConnectString = SiteConfig.ConnectString;
                viewDepartment viewDepartment = new viewDepartment();
                if (pDepartment.Load(new Guid(strId), SiteConfig.DefaultLanguageID, ref viewDepartment))
                {
                    ltName.Text = HttpUtility.HtmlEncode(viewDepartment.Name);
                    ltPhone.Text = HttpUtility.HtmlEncode(viewDepartment.Tel);
                    ltRemark.Text = HttpUtility.HtmlEncode(viewDepartment.Introduction);
                    ltOrderFlag.Text = viewDepartment.OrderFlag.ToString();

                    txtName.Text = viewDepartment.Name;
                    txtComment.Text = viewDepartment.Introduction;
                    rdbtOrder.SelectedIndex = viewDepartment.OrderFlag;
                    txtTel.Text = viewDepartment.Tel;
                    txtCode.Text = viewDepartment.Code;



                    ViewState["ID"] = viewDepartment.DepartmentID.ToString();
                    currentCid = viewDepartment.ID.ToString();

                    // The previews are cleared first, so a department without a picture does not
                    // show the previous department's image.
                    lblPictureUrl.Text = "";
                    ltPictureUrl.Text = "";
                    String pSetUpFile = Path.Combine(ViewSetUpFilePath, string.Format("Restaurant{0}.png", currentCid));
                    if (File.Exists(Server.MapPath(pSetUpFile)))
                    {
                        // The app-relative "~/" is replaced with "./" so the browser can resolve
                        // the preview path relative to the page.
                        ltPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", pSetUpFile.ToString().Replace("~/", "./"));
                        lblPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", pSetUpFile.ToString().Replace("~/", "./"));
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// When the parent ID is empty, this rebuilds the whole tree from the roots. Otherwise it
        /// replaces the selected node's children with a fresh list from the database and expands
        /// the node. It relies on rtvProductCatalog.SelectedNode being set.
        /// </summary>
        private void ReloadCurrentNodes(string id)
        {
            if (currentParentId == "")
            {
                rtvProductCatalog.Nodes.Clear();
                LoadRootNodes(rtvProductCatalog, TreeNodeExpandMode.ClientSide);
                return;
            }
            rtvProductCatalog.SelectedNode.Nodes.Clear();
            Department pDepartment = new Department();
            pDepartment.ConnectString = SiteConfig.ConnectString;
            List<viewDepartment> documents = pDepartment.List(new Guid(id), SiteConfig.DefaultLanguageID);
            RadTreeNode Node = rtvProductCatalog.SelectedNode;
            foreach (viewDepartment Item in documents)
            {
                RadTreeNode RootNode = new RadTreeNode();
                RootNode.Text = Item.Name;
                RootNode.Value = Item.DepartmentID.ToString() + '|' + Item.ParentID.ToString();
                RootNode.Attributes["Comment"] = Item.Introduction;
                RootNode.Attributes["OrderNo"] = Item.OrderFlag.ToString();
                RootNode.ExpandMode = TreeNodeExpandMode.ClientSide;
                RootNode.ExpandMode = TreeNodeExpandMode.ServerSide;
                Node.Nodes.Add(RootNode);
            }
            Node.Expanded = true;
        }

        /// <summary>
        /// Saves the edit form over the department in ViewState["ID"]. The record is loaded first
        /// so its GlobalPath can be passed back unchanged, because the form has no field for it.
        /// When Load fails, nothing is saved and no alert is shown.
        /// </summary>
        private void Update()
        {
            if (currentId == "" || currentId == null)
            {
                Alert("请选择目录"); return;
            }

            Department pDepartment = new Department();
            pDepartment.ConnectString = SiteConfig.ConnectString;
            viewDepartment viewDepartment = new viewDepartment();
            if (pDepartment.Load(new Guid(ViewState["ID"].ToString()), SiteConfig.DefaultLanguageID, ref viewDepartment))
            {
                if (pDepartment.Update(new Guid(ViewState["ID"].ToString()),
                                    txtName.Text,
                                    rdbtOrder.SelectedIndex,
                                    viewDepartment.GlobalPath,
                                    txtTel.Text,
                                    txtComment.Text,
                                    SiteConfig.DefaultLanguageID,
                                    txtCode.Text))
                {
                    // On success the selection is cleared and the tree is rebuilt, so the next
                    // edit needs a new node click.
                    Clear();//清除树节点状态

                    rtvProductCatalog.Nodes.Clear();
                    LoadRootNodes(rtvProductCatalog, TreeNodeExpandMode.ClientSide);
                    Alert("修改成功");
                }
                else
                {
                    Alert("修改失败");
                }
            }
        }

        /// <summary>
        /// The folder for department pictures. When the "ServerType" setting is "Cloud", each
        /// logged-in user's DepartmentID gets its own folder,
        /// "~/UserFiles/{DepartmentID}/ViewSetup/". Otherwise all pictures share
        /// "~/UserFiles/ViewSetup/".
        /// </summary>
        public string ViewSetUpFilePath
        {
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/ViewSetup/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/ViewSetup/");
                }
            }
        }

        /// <summary>
        /// Joins the picture folder and a file name and turns "~/" into "./". Example: on a
        /// non-cloud server, "a.png" becomes "./UserFiles/ViewSetup/a.png".
        /// </summary>
        public string GetImagePath(string sPath)
        {
            return string.Format("{0}{1}", ViewSetUpFilePath, sPath).Replace("~/", "./");
        }

        /// <summary>
        /// Stores an uploaded picture as "Restaurant{currentCid}{extension}" in the picture folder.
        /// It is named after the department last loaded by Loadsingle, which Clear does not reset.
        /// When IsPngPic sets check to false, the upload is ignored.
        /// </summary>
        protected void xPictureUrlUpload_UploadCompleted(object sender, UploaderEventArgs[] args)
        {
            try
            {
                bool check = true;
                IsPngPic(xPictureUrlUpload.File.FileName, ref check);
                if (!check)
                {
                    return;
                }
                string sExtension = Path.GetExtension(xPictureUrlUpload.File.FileName);
                String pImageUrl = Path.Combine(ViewSetUpFilePath, string.Format("Restaurant{0}{1}", currentCid, sExtension));

                //创建目录
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(ViewSetUpFilePath), false);
                // Any earlier file at the same path is removed first so that the new upload
                // replaces it.
                if (File.Exists(Server.MapPath(pImageUrl)))
                {
                    File.Delete(Server.MapPath(pImageUrl));
                }
                xPictureUrlUpload.File.MoveTo(Server.MapPath(pImageUrl));
                // Only the edit form's preview is updated. The details literal shows the new
                // picture after the next Loadsingle.
                lblPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", pImageUrl.ToString().Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }
    }
}
