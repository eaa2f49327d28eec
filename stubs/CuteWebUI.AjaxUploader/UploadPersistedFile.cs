// Stand-in for the CuteWebUI Ajax Uploader control UploadPersistedFile (outside commercial library,
// not served by any registry): the members that 005_melvaTorManagementWeb calls, written from its
// callers. It renders a file input that posts the page back when a file is chosen; the posted file
// is kept in a temp folder, exposed as File, and UploadCompleted is raised.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CuteWebUI
{
    public delegate void UploaderEventHandler(object sender, UploaderEventArgs[] args);

    public class UploaderEventArgs : EventArgs
    {
        public UploaderEventArgs(PersistedFile file)
        {
            FileName = file.FileName;
            FileSize = file.FileSize;
        }

        public string FileName { get; private set; }
        public int FileSize { get; private set; }
    }

    /// <summary>An uploaded file waiting in the temp folder.</summary>
    public class PersistedFile
    {
        private readonly string tempPath;

        public PersistedFile(string fileName, int fileSize, string tempPath)
        {
            FileName = fileName;
            FileSize = fileSize;
            this.tempPath = tempPath;
        }

        public string FileName { get; private set; }
        public int FileSize { get; private set; }

        public void CopyTo(string path)
        {
            System.IO.File.Copy(tempPath, path, true);
        }

        public void MoveTo(string path)
        {
            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);
            System.IO.File.Move(tempPath, path);
        }
    }

    public class UploadPersistedFile : WebControl, IPostBackDataHandler
    {
        public UploadPersistedFile() : base(HtmlTextWriterTag.Input) { }

        public PersistedFile File { get; private set; }

        public event UploaderEventHandler UploadCompleted;

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
            {
                Page.RegisterRequiresPostBack(this);
                if (Page.Form != null)
                    Page.Form.Enctype = "multipart/form-data";
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Onchange,
                Page.ClientScript.GetPostBackEventReference(this, ""));
            base.AddAttributesToRender(writer);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            HttpPostedFile posted = Context.Request.Files[UniqueID];
            if (posted == null || posted.ContentLength == 0 || string.IsNullOrEmpty(posted.FileName))
                return false;
            string folder = Path.Combine(Path.GetTempPath(), "UploadPersistedFile");
            Directory.CreateDirectory(folder);
            string tempPath = Path.Combine(folder, Guid.NewGuid().ToString("N"));
            posted.SaveAs(tempPath);
            string name = posted.FileName.Substring(posted.FileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            File = new PersistedFile(name, posted.ContentLength, tempPath);
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            if (UploadCompleted != null)
                UploadCompleted(this, new UploaderEventArgs[] { new UploaderEventArgs(File) });
        }
    }
}
