using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.UserControls
{
	/// <summary>Shows the reward partner RTPSid (its name and point symbol) with the rewards disclaimer.</summary>
	public class RewardPartnerDisclaimer : UserControl
	{
		protected Label lblProvider;
		protected Label lblPoints;

		/// <summary>The partner to show (RewardPartner sid).</summary>
		public int RTPSid { get; set; }

		protected override void OnPreRender(EventArgs e)
		{
			foreach (RewardPartner partner in RewardPartnerDBUtil.RetrieveDefaultRTPProgramInfo(RTPSid, RTPSid))
				if (partner.Sid == RTPSid) { lblProvider.Text = partner.ProviderName; lblPoints.Text = partner.PointSymbol; }
			Visible = lblProvider.Text.Length > 0;
			base.OnPreRender(e);
		}
	}
}
