using System;
using System.Collections;
using System.Data;
using BrilaBex.CommonClasses;

namespace BrilaBex.DBUtils
{
	/// <summary>Job lists for the job-ad controls.</summary>
	public partial class CompanyDBUtil
	{
		/// <summary>
		/// The posted positions (all companies), newest first; openOnly leaves out closed ones. Positions
		/// carry no brand or reward partner, so brandName and rtpName select nothing.
		/// </summary>
		public static ArrayList RetrieveJobFeed(bool openOnly, string brandName, string rtpName)
		{
			ArrayList list = new ArrayList();
			foreach (DataRow r in DbAccess.Table(@"SELECT positionSid, positionName, Status, CreationDate FROM Position
				WHERE ISNULL(Status, 'Not Posted') <> 'Not Posted' AND (@p0 = 0 OR Status <> 'Closed') ORDER BY positionSid DESC", openOnly).Rows)
				list.Add(new CompanyOpenPosition { Sid = (int)r["positionSid"], Description = Convert.ToString(r["positionName"]), Status = Convert.ToString(r["Status"]),
					CreationDate = r.IsNull("CreationDate") ? "" : ((DateTime)r["CreationDate"]).ToString("yyyy-MM-dd") });
			return list;
		}

		/// <summary>
		/// A page of the posted, not closed positions (all companies), newest first, for the job list: Tables[0] holds one row
		/// with the number of matching positions, Tables[1] the page (positionSid, positionName, CompanyName, City, Industry,
		/// Func, usEquivalent, Reward, SummaryPositionTitle and the company's paid options isApplyBold, isApplyColor,
		/// isApplyAvator, isApplyFlash). filters: [0] a condition on positionName, [1] city, [2] industry, [3] function
		/// (values with their quotes doubled), [4] a condition on usEquivalent; null ones select all. The first argument and
		/// brandName/rtpName select nothing (positions carry no brand or reward partner).
		/// </summary>
		public static DataSet RetrieveTopPositions(bool unused, string brandName, string rtpName, string lingo, int pageSize, int pageIndex, string[] filters)
		{
			bool zh = (lingo ?? "").ToLower() == "zh-cn";
			string sql = @"SELECT * FROM (SELECT p.positionSid, p.positionName, p.CreationDate, ISNULL(p.Reward, 0) AS Reward, ISNULL(p.SummaryPositionTitle, '') AS SummaryPositionTitle,
				CASE WHEN p.isBlindAdName = 1 THEN c.BlindAdName ELSE c.Name END AS CompanyName,
				c.IsApplyBold AS isApplyBold, c.IsApplyColor AS isApplyColor, c.IsApplyAvator AS isApplyAvator, c.IsApplyFlash AS isApplyFlash,
				ISNULL((SELECT TOP 1 " + (zh ? "ISNULL(ci.cityNameZhCn, g.Province)" : "ISNULL(ci.cityName, g.Province)") + @" FROM PositionCompany pc JOIN PositionCompanyGeographies g ON g.PositionCompanySid = pc.positionCompanySid
					LEFT JOIN CityMaster ci ON ci.citySid = g.GeogCoverageSid WHERE pc.JobPositionSid = p.positionSid), '') AS City,
				ISNULL((SELECT TOP 1 " + (zh ? "ISNULL(m.descriptionZhCn, i.IndustryName)" : "ISNULL(m.description, i.IndustryName)") + @" FROM PositionCompany pc JOIN PositionCompanyIndustry i ON i.PositionCompanySid = pc.positionCompanySid
					LEFT JOIN IndustryMaster m ON m.industrySid = i.IndustrySid WHERE pc.JobPositionSid = p.positionSid), '') AS Industry,
				ISNULL((SELECT " + (zh ? "ISNULL(f.descriptionZhCn, f.description)" : "f.description") + @" FROM JobMatrix j JOIN ManagementFunctionMaster f ON f.managementFunctionSid = j.managementFunctionSid
					WHERE j.jobMatrixSid = p.JobMatrixSID), '') AS Func,
				(SELECT TOP 1 b.usEquivalent FROM PositionBenefits b WHERE b.JobPositionSid = p.positionSid) AS usEquivalent
				FROM Position p LEFT JOIN Company c ON c.companySid = p.CompanySid WHERE ISNULL(p.Status, 'Not Posted') NOT IN ('Not Posted', 'Closed')) t WHERE 1 = 1";
			if (!string.IsNullOrEmpty(filters[0])) sql += " AND " + filters[0];
			if (!string.IsNullOrEmpty(filters[1])) sql += " AND City = N'" + filters[1] + "'";
			if (!string.IsNullOrEmpty(filters[2])) sql += " AND Industry = N'" + filters[2] + "'";
			if (!string.IsNullOrEmpty(filters[3])) sql += " AND Func = N'" + filters[3] + "'";
			if (!string.IsNullOrEmpty(filters[4])) sql += " AND " + filters[4];
			DataTable all = DbAccess.Table(sql + " ORDER BY positionSid DESC");
			DataSet ds = new DataSet();
			DataTable count = ds.Tables.Add("Count");
			count.Columns.Add("Total", typeof(int));
			count.Rows.Add(all.Rows.Count);
			DataTable page = all.Clone();
			for (int i = pageIndex * pageSize; i < all.Rows.Count && i < (pageIndex + 1) * pageSize; i++)
				page.ImportRow(all.Rows[i]);
			ds.Tables.Add(page);
			return ds;
		}
	}
}
