/*
 * Builds the tab strip for a candidate's professional experience entries and works out which tab
 * is selected, using the query string and session state. GetExpSid reads the request and session
 * and decides between a chosen experience Sid, a list index, or add-new mode. Its three outputs
 * line up with the expSub, expSid and addNew parameters of BuildExpJobTabs. BuildExpJobTabs writes
 * the resolved index and Sid back through its ref parameters. Both methods share the session key
 * "IsNew": BuildExpJobTabs sets it when the candidate has no entries, and GetExpSid then keeps
 * choosing add-new mode on later requests.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Candidate
{
    public class Services
    {
		public Services()
		{
		}
		
        /// <summary>
        /// Returns tab markup for up to 20 experience entries plus a final add-new tab with id 999.
        /// On return, expSub holds the selected tab's list index and expSid the selected entry's
        /// Sid. When canSid is null, empty or not numeric it returns "" and leaves both ref values
        /// untouched.
        /// </summary>
        public static string BuildExpJobTabs(string canSid, 
                                            ref int expSub, 
                                            ref int expSid,
                                            bool addNew ,
                                            string strTabName , 
                                            string lingo)
        {
            ArrayList candidateExperience = null;
            string tabResult = "";
            bool bExpSidZero = false;
            int expIxStr = 0;
            int expSidOut = 0;
            int numDisplay = 0;

            try
            {
                // Picks the selection mode. With addNew, no existing entry is selected. Otherwise
                // a positive expSid selects by Sid, and zero or less selects by list position
                // expSub.
                if (!addNew)
                {
                    if (expSid > 0)
                        expSidOut = expSid;
                    else
                    {
                        bExpSidZero = true;
                        // In index mode expSub is written back even if no tab matches, and expSid
                        // then goes back as 0. In Sid mode with no match, expSub goes back as 0
                        // and expSid keeps its value.
                        expIxStr = expSub;
                    }
                }

                if ((canSid != null) && (canSid.Length > 0)
                    && GeneralUtil.IsNumeric(canSid))
                {
                    int i = 0;
                    int iCount = 0;
                    string strSelected;
                    tabResult = "<TabStrip><TabRow level='ExperienceJob'>";

                    candidateExperience = CandidateDBUtil.RetrieveCandidateProExperience(Convert.ToInt32(canSid), lingo);

                    if ((candidateExperience != null) && (candidateExperience.Count > 0))
                    {
                        // Counts every retrieved entry, including ones skipped for a blank name
                        // and ones past the 20th. Only a null or empty list forces add-new mode
                        // below.
                        numDisplay = candidateExperience.Count;
                        i = 0;

                        // The loop variable is declared outside the loop so its final value,
                        // min(count, 20), is reused as the add-new index after the loop.
                        for (; i < Math.Min(candidateExperience.Count, 20); i++) //Limit to max 20 tabs. tabs ---> 20
                        {
                            var exp = (CandidateProExperience)candidateExperience[i];
                            // An entry with no position name produces no tab but still uses up an
                            // index. Tab ids can therefore skip numbers, for example 0, 2, 3.
                            if (exp.positionName != null && exp.positionName.Length > 0)
                            {
                                // iCount counts only the tabs actually written. A new row starts
                                // before the 1st, 4th, 7th tab and so on, giving three tabs per
                                // row.
                                if (iCount % 3 == 0)
                                {
                                    tabResult += "</TabRow><TabRow>";
                                }

                                if (addNew)
                                    strSelected = "false";
                                else
                                {
                                    if (bExpSidZero)
                                    {
                                        // expSub is compared with the list position i, not with
                                        // the number of tabs shown so far.
                                        if (expSub == i)
                                        {
                                            strSelected = "true";
                                            expSidOut = exp.Sid;
                                            expIxStr = i;
                                        }
                                        else
                                            strSelected = "false";
                                    }
                                    else
                                    {
                                        if (expSid == exp.Sid)
                                        {
                                            strSelected = "true";
                                            expIxStr = i;
                                        }
                                        else
                                            strSelected = "false";
                                    }
                                }

                                // The tab id is the list position, while the link carries the
                                // entry's Sid. The position name is escaped because it sits inside
                                // a single-quoted attribute.
                                tabResult = tabResult
                                            + "<Tab id='" + i.ToString() +
                                            "' text='" + xmlEscape(exp.positionName) +
                                            "' navigateUrl='ExperienceSummary.aspx?ExpSid=" + exp.Sid +
                                            "' isSelected='" + strSelected + "'></Tab>";

                                iCount++;
                            }
                        }

                    }
                    if (numDisplay == 0)
                    {
                        // Marks the session as add-new, so GetExpSid keeps returning addNew on
                        // later requests.
                        HttpSessionState session = HttpContext.Current.Session;
                        session["IsNew"] = true;
                        addNew = true;
                    }

                    if (addNew)
                    {
                        strSelected = "true";
                        // The add-new tab's index is one past the last entry inspected. For
                        // example, with 5 entries i is 5 and expSub becomes 5; with no entries it
                        // is 0.
                        expIxStr = i;
                    }
                    else
                        strSelected = "false";

                    // The ref values are assigned only here, so an exception earlier in the method
                    // leaves the caller's values unchanged.
                    expSub = expIxStr;
                    expSid = expSidOut;

                    // The add-new tab is always last and closes the strip. strTabName is inserted
                    // as given, without escaping.
                    tabResult = tabResult
                                     + "<Tab id='" + "999"
                                     + "' text='" + strTabName + "' navigateUrl='ExperienceTitle.aspx?AddNew=1' isSelected='" + strSelected + "' ></Tab></TabRow></TabStrip>";
                }
            }
            catch (Exception ex)
            {
                // Logs the failure with the candidate Sid and returns whatever markup had been
                // built so far, possibly "".
                string strInput = "Sid=" + (canSid == null ? "(null)" : canSid);
                Exception innerEx = new Exception(strInput + "; ", ex);
                ErrorHandler.HandleError(innerEx);
            }

            return tabResult;
        }

        /// <summary>
        /// Checks sources in a fixed order and takes the first that is present: ExpSid in the query
        /// string, then AddNew=1 or the session IsNew flag, then SubIx, then the Sid stored in the
        /// session. All outputs start at 0/false, and a branch that finds a non-numeric value
        /// leaves them at that.
        /// </summary>
        public static void GetExpSid(out int outExpSub, out int outExpSid, out bool addNew)
        {
            outExpSub = 0;
            outExpSid = 0;
            addNew = false;

            HttpSessionState session = null;
            HttpRequest request = null;
            string rqStrSubIx, rqStrExpSid, sessionCandidateExpSid;
            try
            {
                request = HttpContext.Current.Request;
                session = HttpContext.Current.Session;

                // Once ExpSid is present the later branches are skipped, even if its value is not
                // numeric.
                if (null != request.QueryString["ExpSid"])
                {
                    rqStrExpSid = request.QueryString["ExpSid"];
                    if (GeneralUtil.IsNumeric(rqStrExpSid))
                    {
                        session["IsNew"] = false;
                        outExpSid = Convert.ToInt32(rqStrExpSid);
                        // Stores the raw Sid so a later request without query parameters selects
                        // the same entry through the session branch.
                        session["CANDIDATE_EXP_SID"] = rqStrExpSid;
                    }
                }
                else if (((null != request.QueryString["AddNew"]) && (request.QueryString["AddNew"] == "1")) || ((session["IsNew"] != null) && (Convert.ToBoolean(session["IsNew"]) == true)))
                {
                    // Keeps the previous Sid under the _OLD key before clearing it. The cleared
                    // value "" is not numeric, so the session branch cannot pick it up later.
                    if (session["CANDIDATE_EXP_SID"] != null) session["CANDIDATE_EXP_SID_OLD"] = session["CANDIDATE_EXP_SID"];
                    session["CANDIDATE_EXP_SID"] = "";
                    addNew = true;
                    session["IsNew"] = true;
                }
                else if (null != request.QueryString["SubIx"])
                {
                    rqStrSubIx = request.QueryString["SubIx"].ToString();
                    if (GeneralUtil.IsNumeric(rqStrSubIx))
                    {
                        session["IsNew"] = false;
                        // SubIx is a list position, passed on as expSub.
                        outExpSub = Convert.ToInt32(rqStrSubIx);
                    }
                }
                else if (!(null == session["CANDIDATE_EXP_SID"]))
                {
                    sessionCandidateExpSid = session["CANDIDATE_EXP_SID"].ToString();
                    if (GeneralUtil.IsNumeric(sessionCandidateExpSid))
                    {
                        session["IsNew"] = false;
                        outExpSid = Convert.ToInt32(sessionCandidateExpSid);
                    }

                }
                else
                {
                    // With no source at all the outputs stay 0/false. BuildExpJobTabs then selects
                    // by index 0, which is the first entry if it has a name.
                    session["CANDIDATE_EXP_SID"] = "";
                    session["IsNew"] = false;
                    addNew = false;
                }
            }
            catch (Exception ex)
            {
                // Re-reads the request and session only to gather values for the error message.
                request = HttpContext.Current.Request;
                session = HttpContext.Current.Session;
                string candidateSid = (session["CANDIDATE_SID"] == null) ? null : session["CANDIDATE_SID"].ToString();
                rqStrSubIx = request.QueryString["SubIx"];
                sessionCandidateExpSid = (session["CANDIDATE_EXP_SID"] == null) ? null : session["CANDIDATE_EXP_SID"].ToString();
                if (candidateSid == null) candidateSid = "(null)";
                if (rqStrSubIx == null) rqStrSubIx = "(null)";
                if (sessionCandidateExpSid == null) sessionCandidateExpSid = "(null)";

                string errMsg = "CandidateSid=" + candidateSid + ", numSubIx=" + rqStrSubIx + ", numExpSid=" + sessionCandidateExpSid + ", " + 
                                    ex.Message;
                Exception innerEx = new Exception (errMsg, ex);
                ErrorHandler.HandleError(innerEx);
            }

        }


        /// <summary>
        /// "&amp;" must be replaced first; otherwise the "&amp;" in entities added by the later
        /// replacements would be escaped again. For example, "R&amp;D &lt;Lead&gt;" becomes
        /// "R&amp;amp;D &amp;lt;Lead&amp;gt;". A null string throws, so callers pass only non-empty
        /// names.
        /// </summary>
        private static string xmlEscape(string str) {
            //For < > & ', it causes javascript error. Don't test ", which is fine.
            str = str.Replace("&", "&amp;");
            str = str.Replace(">", "&gt;");
            str = str.Replace("<", "&lt;");
            str = str.Replace("'", "&apos;");
            return str;
        }
    }
}
