using System;
using System.Collections.Generic;
using System.Web.UI;

namespace com.brilabex.template
{
	/// <summary>
	/// Lays a page out in a template user control (TemplateFile): in OnInit it loads the template and
	/// moves the children of each of its ContentRegions into the template's ContentRegion of the same
	/// id. Template regions the page does not fill keep their own content.
	/// </summary>
	[ParseChildren(false)]
	public class MasterPage : Control, INamingContainer
	{
		public string TemplateFile { get; set; }

		protected override void OnInit(EventArgs e)
		{
			List<ContentRegion> regions = new List<ContentRegion>();
			foreach (Control c in Controls)
				if (c is ContentRegion) regions.Add((ContentRegion)c);
			Control template = Page.LoadControl(TemplateFile);
			template.ID = "Template";
			Controls.Clear();
			Controls.Add(template);
			foreach (ContentRegion region in regions)
			{
				ContentRegion target = template.FindControl(region.ID) as ContentRegion;
				if (target == null) continue;
				target.Controls.Clear();
				while (region.Controls.Count > 0)
					target.Controls.Add(region.Controls[0]);
			}
			base.OnInit(e);
		}
	}

	/// <summary>A named part of a page or template that holds any markup.</summary>
	[ParseChildren(false)]
	public class ContentRegion : Control
	{
	}
}
