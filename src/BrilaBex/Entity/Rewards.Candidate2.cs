using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>A candidate's unredeemed reward: the total (Balance) or one job's part of it.</summary>
	[Serializable]
	public class RewardBalance : BaseBusinessObject
	{
		public string Balance { get; set; }
		public string PositionName { get; set; }
		public string CompanyName { get; set; }
	}
}
