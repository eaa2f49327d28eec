// Stand-in for the Webdiyer AspNetPager control (outside library, not served by any registry):
// the members that 005_melvaTorManagementWeb calls, written from its callers. Page numbers are
// 1-based; the links post back and raise PageChanging with the page asked for.
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public delegate void PageChangingEventHandler(object src, PageChangingEventArgs e);

    public class PageChangingEventArgs : CancelEventArgs
    {
        public PageChangingEventArgs(int newPageIndex)
        {
            NewPageIndex = newPageIndex;
        }

        public int NewPageIndex { get; private set; }
    }

    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public AspNetPager() : base(HtmlTextWriterTag.Div) { }

        public int CurrentPageIndex
        {
            get { object o = ViewState["CurrentPageIndex"]; return o == null ? 1 : (int)o; }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value; }
        }

        public int RecordCount
        {
            get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecordCount"] = value; }
        }

        public int PageCount
        {
            get { return PageSize <= 0 ? 1 : Math.Max(1, (RecordCount + PageSize - 1) / PageSize); }
        }

        public event PageChangingEventHandler PageChanging;

        public void RaisePostBackEvent(string eventArgument)
        {
            int page;
            if (!int.TryParse(eventArgument, out page))
                return;
            page = Math.Max(1, Math.Min(page, PageCount));
            var e = new PageChangingEventArgs(page);
            if (PageChanging != null)
                PageChanging(this, e);
            // Only PageChanging is raised here: the library's control also has a PageChanged event
            // that it raises after the new index is set, which this stub lacks, so handlers wired
            // to PageChanged never run.
            if (!e.Cancel)
                CurrentPageIndex = page;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int current = Math.Max(1, Math.Min(CurrentPageIndex, count));
            writer.Write(string.Format("共{0}条 第{1}/{2}页 ", RecordCount, current, count));
            RenderLink(writer, 1, "首页", current > 1);
            RenderLink(writer, current - 1, "上一页", current > 1);
            int first = Math.Max(1, current - 5);
            int last = Math.Min(count, first + 9);
            for (int i = first; i <= last; i++)
                RenderLink(writer, i, i.ToString(), i != current);
            RenderLink(writer, current + 1, "下一页", current < count);
            RenderLink(writer, count, "尾页", current < count);
        }

        private void RenderLink(HtmlTextWriter writer, int page, string text, bool enabled)
        {
            if (enabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href,
                    Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString()));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            else
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            }
            writer.WriteEncodedText(text);
            writer.RenderEndTag();
            writer.Write(" ");
        }
    }
}
