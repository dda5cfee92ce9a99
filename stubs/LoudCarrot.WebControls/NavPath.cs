// Stand-in for the vendor web control library LoudCarrot.WebControls, which can't be had here (not
// served by NuGet): only the NavPath members the site calls, rendering a plain breadcrumb.
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LoudCarrot.WebControls
{
    /// <summary>
    /// A breadcrumb: a "Home" link to the application root (/en/), then PathSeparator and
    /// PageTitle when a title is set. The title is shown as text: tags in it (menu texts may hold
    /// a &lt;br&gt;) become spaces.
    /// </summary>
    public class NavPath : WebControl
    {
        public NavPath() { PathSeparator = " > "; }

        public string PathSeparator { get; set; }
        public string PageTitle { get; set; }

        protected override void Render(HtmlTextWriter w)
        {
            if (ID != null) w.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            w.AddAttribute(HtmlTextWriterAttribute.Class, ("NavPath " + CssClass).Trim());
            w.RenderBeginTag(HtmlTextWriterTag.Span);
            w.AddAttribute(HtmlTextWriterAttribute.Href, (HttpRuntime.AppDomainAppVirtualPath ?? "").TrimEnd('/') + "/");
            w.RenderBeginTag(HtmlTextWriterTag.A);
            w.Write("Home");
            w.RenderEndTag();
            string title = Regex.Replace(PageTitle ?? "", "<[^>]*>", " ").Trim();
            if (title.Length > 0)
            {
                w.WriteEncodedText(PathSeparator);
                w.WriteEncodedText(title);
            }
            w.RenderEndTag();
        }
    }
}
