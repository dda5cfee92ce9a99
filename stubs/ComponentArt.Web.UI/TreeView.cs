// Stand-in for the vendor web control library ComponentArt.Web.UI, which can't be had here (not
// served by NuGet): only the TreeView members the site calls, rendering nested <ul> link lists.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace ComponentArt.Web.UI
{
    /// <summary>
    /// A navigation tree read from site-map XML, a file or a string:
    /// <c>&lt;SiteMap&gt;&lt;Node ID="N1" Text="..." NavigateUrl="/en/..."&gt; nested Node elements
    /// &lt;/Node&gt;&lt;/SiteMap&gt;</c>. Text may hold HTML (e.g. an escaped &lt;br&gt;) and is
    /// written as is. Nothing needs view state: the nodes are rebuilt on every request, and every
    /// node renders open.
    /// </summary>
    public class TreeView : WebControl
    {
        private string siteMapXmlFile;

        public TreeViewNodeCollection Nodes { get; private set; } = new TreeViewNodeCollection(null);

        // Kept for the site's settings; plain links have no client-side behaviour to switch off.
        public bool DragAndDropEnabled { get; set; }
        public bool KeyboardEnabled { get; set; }
        public bool NodeEditingEnabled { get; set; }

        /// <summary>A virtual path ("/en/treeData.xml", "~/treeData.xml"); setting it loads the file.</summary>
        public string SiteMapXmlFile
        {
            get { return siteMapXmlFile; }
            set
            {
                siteMapXmlFile = value;
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                HttpContext context = HttpContext.Current;
                doc.Load(context != null ? context.Server.MapPath(value) : value);
                Replace(doc);
            }
        }

        public void LoadXml(string xml)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            Replace(doc);
        }

        /// <summary>The nodes in the same format: Node elements with ID, Text, NavigateUrl in that
        /// order, leaves written as <c>&lt;Node ... /&gt;</c>.</summary>
        public string GetXml()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("SiteMap"));
            Write(doc.DocumentElement, Nodes);
            return doc.OuterXml;
        }

        /// <summary>The node whose NavigateUrl (query left out) is the requested page, or null. The
        /// last one in document order wins, so a section node that shares its first page's URL
        /// yields to that page's own node.</summary>
        public TreeViewNode SelectedNode
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null) return null;
                string path = context.Request.Path;
                return All(Nodes).LastOrDefault(n => !string.IsNullOrEmpty(n.NavigateUrl)
                    && string.Equals(Resolve(n.NavigateUrl.Split('?')[0]), path, StringComparison.OrdinalIgnoreCase));
            }
        }

        public TreeViewNode FindNodeById(string id)
        {
            return All(Nodes).FirstOrDefault(n => n.ID == id);
        }

        /// <summary>Swaps in a new node list (nodes already handed out keep theirs). A CssClass set on
        /// a node (the site's highlight) carries over to the node of the same ID.</summary>
        private void Replace(XmlDocument doc)
        {
            Dictionary<string, string> classes = All(Nodes)
                .Where(n => n.ID != null && !string.IsNullOrEmpty(n.CssClass))
                .GroupBy(n => n.ID).ToDictionary(g => g.Key, g => g.First().CssClass);
            Nodes = new TreeViewNodeCollection(null);
            Read(doc.DocumentElement, Nodes, classes);
        }

        private static void Read(XmlElement parent, TreeViewNodeCollection into, Dictionary<string, string> classes)
        {
            foreach (XmlElement e in parent.ChildNodes.OfType<XmlElement>())
            {
                TreeViewNode node = new TreeViewNode { ID = Attr(e, "ID"), Text = Attr(e, "Text"), NavigateUrl = Attr(e, "NavigateUrl") };
                string css;
                if (node.ID != null && classes.TryGetValue(node.ID, out css)) node.CssClass = css;
                into.Add(node);
                Read(e, node.Nodes, classes);
            }
        }

        private static string Attr(XmlElement e, string name)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : null;
        }

        private static void Write(XmlElement parent, TreeViewNodeCollection nodes)
        {
            foreach (TreeViewNode n in nodes)
            {
                XmlElement e = parent.OwnerDocument.CreateElement("Node");
                if (n.ID != null) e.SetAttribute("ID", n.ID);
                if (n.Text != null) e.SetAttribute("Text", n.Text);
                if (n.NavigateUrl != null) e.SetAttribute("NavigateUrl", n.NavigateUrl);
                parent.AppendChild(e);
                Write(e, n.Nodes);
            }
        }

        private static IEnumerable<TreeViewNode> All(IEnumerable<TreeViewNode> nodes)
        {
            return nodes.SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        private static string Resolve(string url)
        {
            return url.StartsWith("~/") ? VirtualPathUtility.ToAbsolute(url) : url;
        }

        protected override void Render(HtmlTextWriter w)
        {
            if (ID != null) w.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            w.AddAttribute(HtmlTextWriterAttribute.Class, ("TreeView " + CssClass).Trim());
            w.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderList(w, Nodes);
            w.RenderEndTag();
        }

        private static void RenderList(HtmlTextWriter w, TreeViewNodeCollection nodes)
        {
            if (nodes.Count == 0) return;
            w.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (TreeViewNode n in nodes)
            {
                if (!string.IsNullOrEmpty(n.CssClass)) w.AddAttribute(HtmlTextWriterAttribute.Class, n.CssClass);
                w.RenderBeginTag(HtmlTextWriterTag.Li);
                if (!string.IsNullOrEmpty(n.NavigateUrl)) w.AddAttribute(HtmlTextWriterAttribute.Href, Resolve(n.NavigateUrl));
                w.RenderBeginTag(string.IsNullOrEmpty(n.NavigateUrl) ? HtmlTextWriterTag.Span : HtmlTextWriterTag.A);
                w.Write(n.Text);
                w.RenderEndTag();
                RenderList(w, n.Nodes);
                w.RenderEndTag();
            }
            w.RenderEndTag();
        }
    }

    /// <summary>What every navigation node has; TreeViewNode adds the tree.</summary>
    [Serializable]
    public class NavigationNode
    {
        public string ID { get; set; }
        public string Text { get; set; }
        public string NavigateUrl { get; set; }
        public string CssClass { get; set; }
    }

    /// <summary>A tree node; serializable because the site keeps one in Session.</summary>
    [Serializable]
    public class TreeViewNode : NavigationNode
    {
        public TreeViewNode() { Nodes = new TreeViewNodeCollection(this); }

        public TreeViewNodeCollection Nodes { get; private set; }
        public TreeViewNode ParentNode { get; internal set; }
        internal TreeViewNodeCollection Siblings { get; set; }
        public TreeViewNode NextSibling { get { return Sibling(1); } }
        public TreeViewNode PreviousSibling { get { return Sibling(-1); } }

        /// <summary>Every node renders open, so there is nothing to expand.</summary>
        public void ExpandAll() { }

        private TreeViewNode Sibling(int step)
        {
            int i = Siblings == null ? -1 : Siblings.IndexOf(this);
            return i < 0 || i + step < 0 || i + step >= Siblings.Count ? null : Siblings[i + step];
        }
    }

    /// <summary>The child list of a node (or the tree's top level); adding sets ParentNode.</summary>
    [Serializable]
    public class TreeViewNodeCollection : Collection<TreeViewNode>
    {
        private readonly TreeViewNode owner;

        internal TreeViewNodeCollection(TreeViewNode owner) { this.owner = owner; }

        protected override void InsertItem(int index, TreeViewNode item) { Adopt(item); base.InsertItem(index, item); }

        protected override void SetItem(int index, TreeViewNode item) { Adopt(item); base.SetItem(index, item); }

        private void Adopt(TreeViewNode n)
        {
            n.ParentNode = owner;
            n.Siblings = this;
        }
    }
}
