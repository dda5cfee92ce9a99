using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Reads and writes companies, their users, positions and candidates' progress on them.
	/// Other parts of this class stand in the files CompanyDBUtil.*.cs.
	/// </summary>
	public partial class CompanyDBUtil
	{
		/// <summary>The mail templates keyed by their name (e.g. "Welcome", "Welcome_zh_CN").</summary>
		public static Hashtable RetrieveMailMessages()
		{
			Hashtable messages = new Hashtable();
			foreach (DataRow row in DbAccess.Table("SELECT mailMessageSid, MailName, MailSubject, MailMessage FROM MailMessages").Rows)
				messages[row["MailName"]] = new MailMessages { Sid = (int)row["mailMessageSid"], MailSubject = (string)row["MailSubject"], MailMessage = (string)row["MailMessage"] };
			return messages;
		}
	
		/// <summary>The position with the name of its company and of the user who created it.</summary>
		public static ArrayList retrievePosition(int positionSid, string lingo)
		{
			return DbAccess.List<Position>(@"SELECT p.*, c.Name AS CompanyName, u.FirstName AS CreatedBy_firstName, u.LastName AS CreatedBy_lastName
				FROM Position p LEFT JOIN Company c ON c.companySid = p.CompanySid LEFT JOIN CompanyUsers u ON u.companyUserSid = p.CreatedBy
				WHERE p.positionSid = @p0", positionSid);
		}
	}
}
