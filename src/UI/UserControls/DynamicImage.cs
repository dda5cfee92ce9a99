using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;

namespace UI.UserControls
{
	/// <summary>An image control that shows a bitmap held in memory (written inline as a GIF data URL).</summary>
	public class DynamicImage : System.Web.UI.WebControls.Image
	{
		public Bitmap BitmapImage { get; set; }

		protected override void Render(HtmlTextWriter writer)
		{
			if (BitmapImage != null)
				using (MemoryStream stream = new MemoryStream())
				{
					BitmapImage.Save(stream, ImageFormat.Gif);
					ImageUrl = "data:image/gif;base64," + Convert.ToBase64String(stream.ToArray());
				}
			base.Render(writer);
		}
	}
}
