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
	}
}
