// Stand-in for the Karpach ColorPicker control (outside library, not served by any registry):
// the member that 005_melvaTorManagementWeb uses, Color as "#RRGGBB", kept across postbacks and
// edited in the browser's own colour input.
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Karpach.WebControls
{
    public class ColorPicker : WebControl, IPostBackDataHandler
    {
        public ColorPicker() : base(HtmlTextWriterTag.Input) { }

        public string Color
        {
            get { object o = ViewState["Color"]; return o == null ? "#000000" : (string)o; }
            set { ViewState["Color"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "color");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Color);
            base.AddAttributesToRender(writer);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Color)
                return false;
            Color = posted;
            return true;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
