// Stand-in for the vendor web control library Gensx.Web.UI, which can't be had here (not served by
// NuGet): only the TabStrip members the site calls, rendering each tab row as a list of links.
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace Gensx.Web.UI
{
    /// <summary>The colour schemes the site picks; rendered as a class name "TabStrip-" + value.</summary>
    public enum TabColorType { Plum, Green, Beveled, Golden, GrayTabs, BlueTabs }

    /// <summary>
    /// Tabs from XML: <c>&lt;TabStrip&gt;&lt;TabRow level='...'&gt;&lt;Tab id='01' text='...'
    /// navigateUrl='X.aspx' isSelected='true'&gt;&lt;/Tab&gt;&lt;/TabRow&gt;...&lt;/TabStrip&gt;</c>.
    /// Each TabRow with tabs becomes one &lt;ul&gt; of links; the selected tab's item has the class
    /// "SelectedTab". Empty or missing XML renders an empty strip. Nothing needs view state: the
    /// pages set XmlTabData on every request that shows the strip.
    /// </summary>
    public class TabStrip : WebControl
    {
        public string XmlTabData { get; set; }
        public TabColorType ColorScheme { get; set; }

        protected override void Render(HtmlTextWriter w)
        {
            if (ID != null) w.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            w.AddAttribute(HtmlTextWriterAttribute.Class, ("TabStrip TabStrip-" + ColorScheme + " " + CssClass).Trim());
            w.RenderBeginTag(HtmlTextWriterTag.Div);
            if (!string.IsNullOrEmpty(XmlTabData))
            {
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                doc.LoadXml(XmlTabData);
                foreach (XmlElement row in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                {
                    XmlElement[] tabs = row.ChildNodes.OfType<XmlElement>().ToArray();
                    if (tabs.Length == 0) continue;
                    w.AddAttribute(HtmlTextWriterAttribute.Class, "TabRow");
                    w.RenderBeginTag(HtmlTextWriterTag.Ul);
                    foreach (XmlElement tab in tabs)
                    {
                        w.AddAttribute(HtmlTextWriterAttribute.Class, tab.GetAttribute("isSelected") == "true" ? "Tab SelectedTab" : "Tab");
                        w.RenderBeginTag(HtmlTextWriterTag.Li);
                        w.AddAttribute(HtmlTextWriterAttribute.Href, tab.GetAttribute("navigateUrl"));
                        w.RenderBeginTag(HtmlTextWriterTag.A);
                        w.WriteEncodedText(tab.GetAttribute("text"));
                        w.RenderEndTag();
                        w.RenderEndTag();
                    }
                    w.RenderEndTag();
                }
            }
            w.RenderEndTag();
        }
    }
}
