using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DES;

namespace BrilaBex.DBUtils
{
	/// <summary>Company accounts: log in, users, the company's profile, its confirmation e-mail.</summary>
	public partial class CompanyDBUtil
	{
		const string UserSelect = @"SELECT u.companyUserSid AS Sid, u.CompanySid, u.FirstName, u.MiddleName, u.LastName, u.EmailAddress,
			u.Password, u.MailLanguage, u.IsAdmin, t.UserType, c.Name AS CompanyName, c.Status AS CompanyStatus, c.IsDeleted AS Deleted
			FROM CompanyUsers u LEFT JOIN Company c ON c.companySid = u.CompanySid LEFT JOIN UserType t ON t.userTypeSid = u.UserType ";

		static CompanyUsers User(string where, params object[] values)
		{
			ArrayList list = DbAccess.List<CompanyUsers>(UserSelect + where, values);
			return list.Count > 0 ? (CompanyUsers)list[0] : null;
		}

		/// <summary>The user with this e-mail and (plain) password, or null.</summary>
		public static CompanyUsers RetrieveCompanySid(string email, string password)
		{
			return User("WHERE u.EmailAddress = @p0 AND u.Password = @p1", email.Trim(), EncryptService.Encrypt(password.Trim()));
		}

		public static CompanyUsers RetrieveCompanySid(int companyUserSid) { return User("WHERE u.companyUserSid = @p0", companyUserSid); }

		public static CompanyUsers RetrieveCompanySid(string email) { return User("WHERE u.EmailAddress = @p0", email); }

		/// <summary>The stored (encrypted) password of the user with this e-mail, or null.</summary>
		public static string RetrieveCompanyPassword(string email)
		{
			return DbAccess.Scalar("SELECT Password FROM CompanyUsers WHERE EmailAddress = @p0", email.Trim()) as string;
		}

		public static void UpdateCompanyUserPassword(int companyUserSid, string encryptedPassword)
		{
			DbAccess.Execute("UPDATE CompanyUsers SET Password = @p0 WHERE companyUserSid = @p1", encryptedPassword, companyUserSid);
		}

		/// <summary>The user types (columns Sid, UserType).</summary>
		public static DataTable GetAllUserType() { return DbAccess.Table("SELECT userTypeSid AS Sid, UserType FROM UserType ORDER BY userTypeSid"); }

		/// <summary>The full names of the company's administrators.</summary>
		public static ArrayList GetAllAdminUsers(int companySid)
		{
			ArrayList names = new ArrayList();
			foreach (DataRow row in DbAccess.Table(@"SELECT u.FirstName, u.LastName FROM CompanyUsers u JOIN UserType t ON t.userTypeSid = u.UserType
				WHERE u.CompanySid = @p0 AND t.UserType = 'CompanyAdminUser'", companySid).Rows)
				names.Add((row["FirstName"] + " " + row["LastName"]).Trim());
			return names;
		}

		public static int InsertCompanyUser2(CompanyUsers user)
		{
			return Convert.ToInt32(DbAccess.Scalar(@"INSERT INTO CompanyUsers (CompanySid, CompanyName, EmailAddress, FirstName, MiddleName, LastName, Password, UserType, IsAdmin, MailLanguage)
				VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9); SELECT SCOPE_IDENTITY()", user.CompanySid, user.CompanyName, user.EmailAddress,
				user.FirstName, user.MiddleName, user.LastName, user.Password, user.UserType, user.IsAdmin, user.MailLanguage));
		}

		/// <summary>True when no user has this e-mail yet.</summary>
		public static bool CheckDuplicateEmail(string email)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM CompanyUsers WHERE EmailAddress = @p0", email)) == 0;
		}

		public static void DeleteCompanyUser(int companyUserSid) { DbAccess.Execute("DELETE FROM CompanyUsers WHERE companyUserSid = @p0", companyUserSid); }

		/// <summary>A company that registered and awaits activation (same table, IsDeleted set).</summary>
		public static ArrayList RetrieveTempCompany(int companySid) { return DbAccess.List<Company>("SELECT * FROM Company WHERE companySid = @p0", companySid); }

		public static int InsertTempCompany(Company c)
		{
			return Convert.ToInt32(DbAccess.Scalar(@"INSERT INTO Company (Status, Name, ContactEmail, Website, BusinessRegristration, RegNo, Phone1Countrycode, Phone2Areacode,
				Phone3Phone, PhoneExt, Address1, Address2, Address3, FirstName, MiddleName, LastName, ContactName, IsDeleted, Date, MailLanguage)
				VALUES (@p0, @p1, @p2, @p3, @p4, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p12, @p15, @p16, @p17); SELECT SCOPE_IDENTITY()",
				c.Status, c.Name, c.ContactEmail, c.Website, c.BusinessRegristration, c.Phone1Countrycode, c.Phone2Areacode, c.Phone3Phone, c.PhoneExt,
				c.Address1, c.Address2, c.Address3, c.ContactName, c.MiddleName, c.LastName, c.IsDeleted, c.Date, c.MailLanguage));
		}

		/// <summary>Saves the registration details of a company.</summary>
		public static void UpdateCompany(Company c)
		{
			DbAccess.Execute(@"UPDATE Company SET Name = @p0, RegNo = @p1, ContactName = @p2, ContactEmail = @p3, Website = @p4, Phone1Countrycode = @p5,
				Phone2Areacode = @p6, Phone3Phone = @p7, PhoneExt = @p8, Address1 = @p9, Address2 = @p10, Address3 = @p11, IsDeleted = @p12, Date = @p13
				WHERE companySid = @p14", c.Name, c.RegNo, c.ContactName, c.ContactEmail, c.Website, c.Phone1Countrycode, c.Phone2Areacode, c.Phone3Phone,
				c.PhoneExt, c.Address1, c.Address2, c.Address3, c.IsDeleted, c.Date, c.Sid);
		}

		static readonly string[] ProfileColumns = { "Name", "NameZhCn", "Description", "DescriptionZhCn", "Division", "Address1", "Address1ZhCn", "Address2",
			"Address2ZhCn", "Address3", "Address3ZhCn", "City", "BlindAdName", "BlindAdNameZhCn", "MobilePhone", "RegNo", "Website", "ContactName",
			"ContactNameZhCn", "LastName", "LastNameZhCn", "MiddleName", "MiddleNameZhCn", "PositionTitle", "ContactEmail", "ZipCode", "Phone1Countrycode",
			"Phone2Areacode", "Phone3Phone", "PhoneExt", "Fax1Countrycode", "Fax2Areacode", "Fax3Fax", "PostingNo", "CountrySid", "ProvinceSid", "Size",
			"Environment", "Stage", "Style", "Coverage", "TypeOfIndustry", "MarketSector", "IsDeleted" };

		/// <summary>Saves the company's profile as the English or Chinese form edits it (the other form's texts are kept when null).</summary>
		public static void UpdateCompany(Company c, string lingo)
		{
			object[] values = new object[ProfileColumns.Length + 1];
			string sets = "";
			for (int i = 0; i < ProfileColumns.Length; i++)
			{
				values[i] = typeof(Company).GetProperty(ProfileColumns[i]).GetValue(c);
				sets += (i > 0 ? ", " : "") + ProfileColumns[i] + " = " + (values[i] is string || values[i] == null ? "ISNULL(@p" + i + ", " + ProfileColumns[i] + ")" : "@p" + i);
			}
			values[ProfileColumns.Length] = c.Sid;
			DbAccess.Execute("UPDATE Company SET " + sets + " WHERE companySid = @p" + ProfileColumns.Length, values);
		}

		/// <summary>Sets the advertising options; a null flash image keeps the stored one.</summary>
		public static void UpdateCompanyBoldColor(int companySid, bool bold, bool color, bool avator, bool flash, byte[] flashImage)
		{
			DbAccess.Execute("UPDATE Company SET IsApplyBold = @p0, IsApplyColor = @p1, IsApplyAvator = @p2, IsApplyFlash = @p3, FlashImage = ISNULL(@p4, FlashImage) WHERE companySid = @p5",
				bold, color, avator, flash, (object)flashImage ?? DBNull.Value, companySid);
		}

		/// <summary>The company's purchases (kind 1) and postings (kind 0) of job postings, newest first.</summary>
		public static ArrayList RetrievePostingStatus(int companySid)
		{
			return DbAccess.List<PostingStatus>("SELECT * FROM PostingStatus WHERE CompanySid = @p0 ORDER BY postingStatusSid DESC", companySid);
		}

		public static void updateConfirmationEmail(ConfirmationEmail email)
		{
			if (DbAccess.Execute("UPDATE ConfirmationEmail SET Description = @p0, UpdateDate = @p1, UserID = @p2 WHERE CompanySid = @p3", email.Description, email.UpdateDate, email.UserID, email.CompanySid) == 0)
				DbAccess.Execute("INSERT INTO ConfirmationEmail (CompanySid, Description, UpdateDate, UserID) VALUES (@p0, @p1, @p2, @p3)", email.CompanySid, email.Description, email.UpdateDate, email.UserID);
		}
	}
}
