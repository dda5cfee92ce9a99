using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	public partial class CandidateDBUtil
	{
		/// <summary>Open positions matching the text and provinces (stored procedure searchJob), posted on or after since
		/// (DateTime.MinValue = any time); null when none.</summary>
		public static ArrayList ListCandidateSeachJob(string search, string provinceList, DateTime since)
		{
			var p = new scirecdotnet.DataClasses.Candidate.Parameters.searchJob(true) { Param_positionName = search ?? "", Param_provisionIds = provinceList ?? "",
				Param_since = since == DateTime.MinValue ? SqlDateTime.Null : since };
			SqlDataReader r = null;
			new scirecdotnet.DataClasses.Candidate.StoredProcedures.searchJob(true).Execute(ref p, ref r);
			ArrayList list = null;
			using (r)
				while (r.Read())
				{
					(list = list ?? new ArrayList()).Add(new SearchJob { Sid = (int)r["positionSid"], JobTitle = Convert.ToString(r["PositionName"]), Company = Convert.ToString(r["CompanyName"]),
						JobDate = Convert.ToString(r["jobDate"]), JobLocation = r.IsDBNull(r.GetOrdinal("ProvinceName")) ? "" : r["CountryName"] + ":" + r["ProvinceName"] });
				}
			return list;
		}
	
		/// <summary>Sets the CV-writer service status of the candidate (1 = enabled), e.g. after a verified PayPal payment.</summary>
		public static void UpdateCandidateCVWriter(int candidateSid, int status)
		{
			DbAccess.Execute("UPDATE Candidate SET CVWriteStatus = @p1 WHERE candidateSid = @p0", candidateSid, status);
		}

		/// <summary>Sets the CV-writer status and whether it is the free trial.</summary>
		public static void UpdateCandidateCVWriter(int candidateSid, int status, bool trial)
		{
			DbAccess.Execute("UPDATE Candidate SET CVWriteStatus = @p1, CVWriteTrial = @p2 WHERE candidateSid = @p0", candidateSid, status, trial);
		}

		/// <summary>Sets the CV-writer status of the candidate whose Alipay order is outTradeNo (after a verified notify).</summary>
		public static void UpdateCandidateCVWriter(string outTradeNo, int status)
		{
			DbAccess.Execute("UPDATE Candidate SET CVWriteStatus = @p1 WHERE AlipayTradeNo = @p0", outTradeNo, status);
		}

		/// <summary>Records the candidate's pending Alipay order number.</summary>
		public static void UpdateCandidateAlipay(int candidateSid, string orderNo)
		{
			DbAccess.Execute("UPDATE Candidate SET AlipayTradeNo = @p1 WHERE candidateSid = @p0", candidateSid, orderNo);
		}
	
		/// <summary>Stores a sample-CV request (language "E" English, "S" Chinese) and returns its sid.</summary>
		public static int InsertPerCandidate(string firstName, string middleName, string lastName, string email, int industrySid, int functionSid, string language, string param)
		{
			return Convert.ToInt32(DbAccess.Scalar(@"INSERT INTO PreCandidate (firstName, middleName, lastName, emailAddress, industrySid, functionSid, requestLanguage, campaign)
				VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7); SELECT SCOPE_IDENTITY()", firstName, middleName, lastName, email, industrySid, functionSid, language, param));
		}

		/// <summary>The name of the request's management function in the language ("" when none).</summary>
		public static string GetPreCandidateFunction(int preCandidateSid, string lingo)
		{
			return Convert.ToString(DbAccess.Scalar("SELECT " + (lingo != null && lingo.ToLower() == "zh-cn" ? "ISNULL(m.descriptionZhCn, m.description)" : "m.description")
				+ " FROM PreCandidate p JOIN ManagementFunctionMaster m ON m.managementFunctionSid = p.functionSid WHERE p.preCandidateSid = @p0", preCandidateSid));
		}
	}
}
