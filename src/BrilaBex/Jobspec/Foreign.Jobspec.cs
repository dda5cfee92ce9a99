// Members of classes owned by other areas that the job-specification pages need, written here until
// the owners' files arrive (then this file goes): BrilaBex.BusinessRules (candidate),
// Priremex MainDAL, Common.KWLLogging.
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrilaBex.DBUtils;

namespace BrilaBex.BusinessRules
{
	public partial class Services
	{
		/// <summary>A control that renders the given HTML as it is.</summary>
		public static Control BuildLabelControl(string html) { return new Literal { Text = html }; }
	}

	public partial class ToolsClass
	{
		/// <summary>Enter in the text box clicks the button of the given id.</summary>
		public static void SetUpKeyDownFunction(TextBox textBox, string buttonId)
		{
			textBox.Attributes["onkeydown"] = "if(event.keyCode==13){var b=document.getElementById('" + buttonId + "');if(b){b.click();}return false;}";
		}
	}
}

namespace Common
{
	public class KWLLogging
	{
		readonly string name;
		KWLLogging(string name) { this.name = name; }
		public static KWLLogging GetLogger(string name) { return new KWLLogging(name); }
		public void Error(object message) { Console.Error.WriteLine(name + ": " + message); }
		public void Debug(object message) { }
		public void Info(object message) { }
	}
}

namespace Priremex.BrilaBex.DataAccess.MainDAL
{
	/// <summary>The language competency ratings (Sid, Description).</summary>
	public class CandidateDAL
	{
		static DataSet Set(string sql) { DataSet ds = new DataSet(); ds.Tables.Add(DbAccess.Table(sql).Copy()); return ds; }
		public DataSet GetApplicantWriteReport_All() { return Set("SELECT competencySid AS Sid, Description FROM LanguageCompetencyMaster ORDER BY competencySid"); }
		public DataSet GetApplicantMakePresentation_All() { return Set("SELECT competencySid AS Sid, Description FROM LanguageCompetencyMaster ORDER BY competencySid"); }
	}
}

