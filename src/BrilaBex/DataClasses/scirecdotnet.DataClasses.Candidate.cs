/*
 * Parameter and procedure classes for two candidate-side procedures, bound by the same Param_
 * field naming. searchJob adds a reader overload that needs no CommandBehavior.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using scirecdotnet.DataClasses.Admin;

namespace scirecdotnet.DataClasses.Candidate.Parameters
{
	/// <summary>Open positions whose name contains positionName, in the comma-separated province sids, posted since.</summary>
	public class searchJob : ParametersBase
	{
		public searchJob(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_positionName;
		public SqlString Param_provisionIds;
		public SqlDateTime Param_since;
	}
	/// <summary>The positions a candidate applied to.</summary>
	public class pr_GetCandidateAppliedJobHistory : ParametersBase
	{
		public pr_GetCandidateAppliedJobHistory(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlInt32 Param_CandidateSid;
		public SqlString Param_rtpName;
	}
}

namespace scirecdotnet.DataClasses.Candidate.StoredProcedures
{
	public class searchJob : StoredProcedureBase<Parameters.searchJob>
	{
		public searchJob(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { }
		/// <summary>
		/// Uses the default behavior. The reader reads on its own connection, which closes together
		/// with the reader.
		/// </summary>
		public void Execute(ref Parameters.searchJob parameters, ref SqlDataReader reader) { Execute(ref parameters, ref reader, CommandBehavior.Default); }
	}
	public class pr_GetCandidateAppliedJobHistory : StoredProcedureBase<Parameters.pr_GetCandidateAppliedJobHistory>
	{
		public pr_GetCandidateAppliedJobHistory(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { }
	}
}
