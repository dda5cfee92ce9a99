namespace BrilaBex.CommonClasses
{
	/// <summary>Status values the open-jobs pages store.</summary>
	public class DataElements
	{
		/// <summary>Candidate.status: 0 inactive, 1 active (searchable), 2 closed (hired, no longer searchable).</summary>
		public enum CandidateStatus { Inactive = 0, Active = 1, Closed = 2 }
	}
}
