/*
 * Polled by a popup: when Global.ScoreStatus holds the session candidate id, removes it and closes
 * the window by script; otherwise asks the browser to reload this page after two seconds.
 */
using System;
using System.Web;
using BrilaBex.CommonClasses;

namespace UI.Candidate
{
	public class CandidatePollScoreStatus2 : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			int nCandidateID = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session));
			if(Global.ScoreStatus.ContainsKey(nCandidateID))
			{
                Global.ScoreStatus.Remove(nCandidateID);
                this.Response.Write("<script language =javascript>window.opener=top;window.close();</script>");
				Response.End();
			}
			else
				Response.AddHeader("Refresh","2;URL=CandidatePollScoreStatus2.aspx");
		}
	}
}
