// Stand-in for the Telerik RadControls that 005_melvaTorManagementWeb uses (outside commercial
// library, not served by any registry): RadDatePicker (SelectedDate) and RadTreeView with its
// nodes, written from the callers. The tree keeps its nodes in view state; a node's text posts
// back and raises NodeClick; "+" loads the node's children on demand through the page's static
// method that takes a RadTreeNodeData and returns RadTreeNodeData[] (the page's load-on-demand
// web method), "-" folds them.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadDatePicker : WebControl, IPostBackDataHandler
    {
        public RadDatePicker() : base(HtmlTextWriterTag.Input) { }

        public DateTime? SelectedDate
        {
            get { return (DateTime?)ViewState["SelectedDate"]; }
            set { ViewState["SelectedDate"] = value; }
        }

        /// <summary>
        /// Renders one HTML input of type date holding the yyyy-MM-dd value, unlike Telerik's
        /// RadDatePicker, which renders a text box with a calendar popup driven by client script.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "date");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (SelectedDate.HasValue)
                writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedDate.Value.ToString("yyyy-MM-dd"));
            base.AddAttributesToRender(writer);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            DateTime date;
            DateTime? value = DateTime.TryParse(posted, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                ? date : (DateTime?)null;
            if (value == SelectedDate)
                return false;
            SelectedDate = value;
            return true;
        }

        /// <summary>
        /// Does nothing in this stub, so the page is never told that the date changed; Telerik's
        /// RadDatePicker raises SelectedDateChanged when the posted date differs.
        /// </summary>
        public void RaisePostDataChangedEvent() { }
    }

    public enum TreeNodeExpandMode
    {
        ClientSide,
        ServerSide,
        WebService
    }

    /// <summary>A node as the load-on-demand method takes and returns it.</summary>
    public class RadTreeNodeData
    {
        public RadTreeNodeData()
        {
            Attributes = new Dictionary<string, object>();
        }

        public string Text { get; set; }
        public string Value { get; set; }
        public IDictionary<string, object> Attributes { get; set; }
        public TreeNodeExpandMode ExpandMode { get; set; }
    }

    public class RadTreeNode
    {
        public RadTreeNode()
        {
            Attributes = new AttributeCollection(new StateBag());
            Nodes = new RadTreeNodeCollection();
        }

        public string Text { get; set; }
        public string Value { get; set; }
        public AttributeCollection Attributes { get; private set; }
        public TreeNodeExpandMode ExpandMode { get; set; }
        public bool Expanded { get; set; }
        public RadTreeNodeCollection Nodes { get; private set; }
    }

    public class RadTreeNodeCollection : List<RadTreeNode> { }

    public class RadTreeNodeEventArgs : EventArgs
    {
        public RadTreeNodeEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }

    public delegate void RadTreeViewEventHandler(object sender, RadTreeNodeEventArgs e);

    public class RadTreeView : WebControl, IPostBackEventHandler
    {
        public RadTreeView() : base(HtmlTextWriterTag.Div)
        {
            Nodes = new RadTreeNodeCollection();
        }

        public RadTreeNodeCollection Nodes { get; private set; }

        public RadTreeNode SelectedNode
        {
            get { return Find(Nodes, (string)ViewState["SelectedValue"]); }
        }

        public event RadTreeViewEventHandler NodeClick;

        public void RaisePostBackEvent(string eventArgument)
        {
            // "c:value" click, "e:value" expand, "f:value" fold
            RadTreeNode node = Find(Nodes, eventArgument.Substring(2));
            if (node == null)
                return;
            switch (eventArgument[0])
            {
                case 'c':
                    ViewState["SelectedValue"] = node.Value;
                    if (NodeClick != null)
                        NodeClick(this, new RadTreeNodeEventArgs(node));
                    break;
                // Every expand here is a postback that calls the page's static method for a node
                // with no children yet, whatever its ExpandMode; in Telerik, ClientSide mode
                // expands in the browser, ServerSide raises NodeExpand and WebService calls the
                // configured web service from the browser.
                case 'e':
                    if (node.Nodes.Count == 0)
                        LoadChildren(node);
                    node.Expanded = true;
                    break;
                case 'f':
                    node.Expanded = false;
                    break;
            }
        }

        private void LoadChildren(RadTreeNode node)
        {
            MethodInfo method = Page.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .FirstOrDefault(m => m.ReturnType == typeof(RadTreeNodeData[])
                    && m.GetParameters().Length == 1
                    && m.GetParameters()[0].ParameterType == typeof(RadTreeNodeData));
            if (method == null)
                return;
            var data = new RadTreeNodeData { Text = node.Text, Value = node.Value, ExpandMode = node.ExpandMode };
            foreach (string key in node.Attributes.Keys)
                data.Attributes[key] = node.Attributes[key];
            foreach (RadTreeNodeData child in (RadTreeNodeData[])method.Invoke(null, new object[] { data }))
            {
                var childNode = new RadTreeNode { Text = child.Text, Value = child.Value, ExpandMode = child.ExpandMode };
                foreach (KeyValuePair<string, object> pair in child.Attributes)
                    childNode.Attributes[pair.Key] = Convert.ToString(pair.Value);
                node.Nodes.Add(childNode);
            }
        }

        private static RadTreeNode Find(IEnumerable<RadTreeNode> nodes, string value)
        {
            if (value == null)
                return null;
            foreach (RadTreeNode node in nodes)
            {
                if (node.Value == value)
                    return node;
                RadTreeNode found = Find(node.Nodes, value);
                if (found != null)
                    return found;
            }
            return null;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderNodes(writer, Nodes);
        }

        private void RenderNodes(HtmlTextWriter writer, RadTreeNodeCollection nodes)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            string selected = (string)ViewState["SelectedValue"];
            foreach (RadTreeNode node in nodes)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                RenderLink(writer, (node.Expanded ? "f:" : "e:") + node.Value, node.Expanded ? "-" : "+", null);
                writer.Write(" ");
                RenderLink(writer, "c:" + node.Value, node.Text, node.Value == selected ? "rtSelected" : null);
                if (node.Expanded && node.Nodes.Count > 0)
                    RenderNodes(writer, node.Nodes);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private void RenderLink(HtmlTextWriter writer, string argument, string text, string cssClass)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, argument));
            if (cssClass != null)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.WriteEncodedText(text ?? "");
            writer.RenderEndTag();
        }

        protected override object SaveViewState()
        {
            return new object[] { base.SaveViewState(), SaveNodes(Nodes) };
        }

        protected override void LoadViewState(object savedState)
        {
            var state = (object[])savedState;
            base.LoadViewState(state[0]);
            Nodes.Clear();
            LoadNodes(Nodes, (object[])state[1]);
        }

        private static object[] SaveNodes(RadTreeNodeCollection nodes)
        {
            return nodes.Select(n => (object)new object[] {
                n.Text, n.Value,
                n.Attributes.Keys.Cast<string>().ToArray(),
                n.Attributes.Keys.Cast<string>().Select(k => n.Attributes[k]).ToArray(),
                (int)n.ExpandMode, n.Expanded, SaveNodes(n.Nodes) }).ToArray();
        }

        private static void LoadNodes(RadTreeNodeCollection nodes, object[] saved)
        {
            foreach (object[] s in saved)
            {
                var node = new RadTreeNode { Text = (string)s[0], Value = (string)s[1], ExpandMode = (TreeNodeExpandMode)(int)s[4], Expanded = (bool)s[5] };
                var keys = (string[])s[2];
                var values = (string[])s[3];
                for (int i = 0; i < keys.Length; i++)
                    node.Attributes[keys[i]] = values[i];
                LoadNodes(node.Nodes, (object[])s[6]);
                nodes.Add(node);
            }
        }
    }
}
