/*
 * Shows and replaces a department background image kept as a file under the web root. On first
 * load BgLoad looks for Restaurant<DepartID>.png in the ViewSetUpFilePath folder and, if found,
 * writes a preview tag into ltPictureUrl. The upload handler saves the new file into that folder
 * under the same base name and rewrites the tag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq;
using System.IO;
using telveDor;
using E0571.Framework.IO;

namespace melvaTorManagementWeb
{
    public partial class DepartmentiMenuBG : PageBase
    {    
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BgLoad();
            }
        }

        private void BgLoad()
        {
            string filePath = Path.Combine(ViewSetUpFilePath, string.Format("Restaurant{0}.png", UserState.DepartID));

            if (System.IO.File.Exists(Server.MapPath(filePath)))
            {
                // The real path goes in imageurl with "~/" turned into "./", so
                // "~/UserFiles/ViewSetup/Restaurant5.png" becomes
                // "./UserFiles/ViewSetup/Restaurant5.png"; src only shows a placeholder.
                ltPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", filePath.ToString().Replace("~/", "./"));
            }
        }

        public string ViewSetUpFilePath
        {
            get
            {
                // When ServerType is "Cloud" each department gets its own folder; otherwise every
                // department shares one folder.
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

        protected void xPictureUrlUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                // isAllow starts true and goes to IsPngPic by ref; if it comes back false the
                // handler returns without saving or alerting.
                bool isAllow = true;
                IsPngPic(xPictureUrlUpload.File.FileName, ref isAllow);
                if (!isAllow)
                {
                    return;
                }
                
                string fileExt = System.IO.Path.GetExtension(xPictureUrlUpload.File.FileName);
                string filePath = Path.Combine(ViewSetUpFilePath, string.Format("Restaurant{0}{1}", UserState.DepartID, fileExt));
                    
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(ViewSetUpFilePath), false);
                // A file left at the target path by an earlier upload is removed before the upload
                // is moved there.
                if (System.IO.File.Exists(Server.MapPath(filePath)))
                {
                    System.IO.File.Delete(Server.MapPath(filePath));
                }

                xPictureUrlUpload.File.MoveTo(Server.MapPath(filePath));

                ltPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", filePath.ToString().Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }
    }
}
