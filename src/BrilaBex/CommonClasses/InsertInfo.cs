using System;
using System.Web.UI;
using BrilaBex.DBUtils;

namespace En.InsertInfo
{
	/// <summary>Records a visit of a tracked page (which kind, page, referrer, browser, address, language).</summary>
	public abstract class InsertInfoBase
	{
		protected abstract string Kind { get; }

		public void Insert(InsertInfoBase info, Page page)
		{
			DbAccess.Execute("INSERT INTO VisitInfo (kind, page, referrer, userAgent, address, lingo, visitDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, GETDATE())",
				info.Kind, page.Request.Url.AbsolutePath, page.Request.UrlReferrer == null ? null : page.Request.UrlReferrer.ToString(),
				page.Request.UserAgent, page.Request.UserHostAddress, System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
		}
	}

	/// <summary>A visit of a registration page.</summary>
	public class InsertInfoByRegister : InsertInfoBase { protected override string Kind { get { return "Register"; } } }

	/// <summary>A click on a tracked link.</summary>
	public class InsertInfoByClick : InsertInfoBase { protected override string Kind { get { return "Click"; } } }
}
