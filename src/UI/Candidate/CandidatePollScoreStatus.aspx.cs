/*
 * Polls for a candidate's score result. On each load it looks up the session's candidate sid in
 * the shared Global.ScoreStatus dictionary; once an entry exists, it removes that entry and
 * redirects to the experience summary page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using BrilaBex.DBUtils;
using Brilabex.Admin.Framework;
using BrilaBex.CommonClasses;

namespace UI.Candidate
{
    public partial class CandidatePollScoreStatus : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
            if (Global.ScoreStatus.ContainsKey(candidateSid))
            {
                Global.ScoreStatus.Remove(candidateSid);
                Response.Redirect("~/UI/candidate/CandidateRegistrationSummarizeExperience.aspx");
            }
            else
                Response.AddHeader("Refresh", "2;URL=CandidatePollScoreStatus.aspx");

        }
    }
}
