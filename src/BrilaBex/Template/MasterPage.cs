using System;
using System.Collections.Generic;
using System.Web.UI;

namespace com.brilabex.template
{
	/// <summary>
	/// Lays a page out in a template user control (TemplateFile): in OnInit it loads the template and
	/// puts each of its ContentRegions in the place of the template's ContentRegion of the same id
	/// (the whole region moves, so code blocks in it still render). Template regions the page does
	/// not fill keep their own content.
	/// </summary>
	[ParseChildren(false)]
	public class MasterPage : Control, INamingContainer
	{
		public string TemplateFile { get; set; }

		/// <summary>
		/// Mono renders the form action of a page reached by Server.Transfer relative to the site root
		/// ("UI/x/Page.aspx" on /en/UI/x/Other.aspx): such a page posts back to its own absolute path.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			System.Web.HttpRequest request = Page.Request;
			if (Page.Form != null && string.IsNullOrEmpty(Page.Form.Action) && request.CurrentExecutionFilePath != request.FilePath)
				Page.Form.Action = request.CurrentExecutionFilePath + (request.QueryString.Count > 0 ? "?" + request.QueryString : "");
			// Mono writes the hidden fields registered before rendering (a page's own __EVENTTARGET) and
			// registers __EVENTTARGET again when a control first asks for the post-back script while rendering:
			// asking for it now leaves one __EVENTTARGET, holding the page's value, as ASP.NET renders.
			Page.ClientScript.GetPostBackEventReference(this, "");
			base.OnPreRender(e);
		}

		protected override void OnInit(EventArgs e)
		{
			List<ContentRegion> regions = new List<ContentRegion>();
			foreach (Control c in Controls)
				if (c is ContentRegion) regions.Add((ContentRegion)c);
			// Relative URLs in a region resolve against the page, not the template it moves into.
			foreach (ContentRegion region in regions) region.TemplateControl = region.TemplateControl;
			Control template = Page.LoadControl(TemplateFile);
			template.ID = "Template";
			Controls.Clear();
			Controls.Add(template);
			foreach (ContentRegion region in regions)
			{
				ContentRegion target = template.FindControl(region.ID) as ContentRegion;
				if (target == null) continue;
				Control parent = target.Parent;
				int index = parent.Controls.IndexOf(target);
				parent.Controls.Remove(target);
				parent.Controls.AddAt(index, region);
				Register(region);
			}
			base.OnInit(e);
		}

		/// <summary>Moving a region unloads its validators from Page.Validators (Mono): put them back.</summary>
		void Register(Control control)
		{
			foreach (Control c in control.Controls)
			{
				if (c is IValidator && !Page.Validators.Contains((IValidator)c)) Page.Validators.Add((IValidator)c);
				if (c.HasControls()) Register(c); // HasControls does not make a data control build its rows before its view state loads
			}
		}
	}

	/// <summary>A named part of a page or template that holds any markup; the ids in it are its own.</summary>
	[ParseChildren(false)]
	public class ContentRegion : Control, INamingContainer
	{
	}
}
