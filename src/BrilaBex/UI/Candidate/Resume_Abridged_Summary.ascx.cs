/*
 * Shows a candidate's education and professional experience in two DataGrids on the first load of
 * the control. Page_Load reads a language code from global resources and creates a
 * RetrieveCandidateInfo over the session. Each grid method then calls it with the candidate id
 * from the session and reads the resulting list back from the session by key. When the session
 * holds a position and the candidate has no invitation for it, experience entries flagged to hide
 * the company get a localized placeholder as their hiring department name. Each experience row's
 * date range is filled in as the row binds.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

using Brilabex.Admin.Biz.Entity;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;

using scirecdotnet.DataClasses.Admin.Parameters;
using scirecdotnet.DataClasses.Admin.StoredProcedures;

namespace BrilaBex.UI.Candidate
{
      public class ResumeAbridgedSummary : System.Web.UI.UserControl
      {
            protected System.Web.UI.WebControls.DataGrid dgEducation;
            protected System.Web.UI.WebControls.DataGrid dgExp;

            /// <summary>
            /// Created only on the first request, so the two data methods that use it must not run
            /// on a postback unless it is created again.
            /// </summary>
            RetrieveCandidateInfo objRetrieveCandidateInfo;

            private void Page_Load(object sender, System.EventArgs e)
            {
                  // Passed as the language argument to both retrieval calls.
                  String lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

                  // On postbacks nothing is reloaded or rebound here.
                  if (!IsPostBack)
                  {

                        objRetrieveCandidateInfo = new RetrieveCandidateInfo(Session);

                        GetCandidatEducation(lingo);

                        CandidateProfessionalExp(lingo);
                  }
            }

            #region Web Form Designer generated code
            override protected void OnInit(EventArgs e)
            {
                  //
                  // CODEGEN: This call is required by the ASP.NET Web Form Designer.
                  //
                  InitializeComponent();
                  base.OnInit(e);
            }

            /// <summary>
            ///		Required method for Designer support - do not modify
            ///		the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                  this.Load += new System.EventHandler(this.Page_Load);
            }
            #endregion

            /// <summary>
            /// This function gets candidate education details and 
            /// binds the datagrid with the same
            /// </summary>		
            private ArrayList GetCandidatEducation(String lingo)
            {

                  // Retrieve education info

                  objRetrieveCandidateInfo.retrieveCandidateQualification(Convert.ToInt32(BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), lingo);
                  // Read from the session after the retrieve call. A null or empty list leaves the
                  // grid unbound and is still returned.
                  ArrayList listCanQual = (ArrayList)BrilaBexSession.GetCandidateItem("CANDIDATE_QUALIFICATION_LIST", Session);

                  // bind values
                  if (listCanQual != null && listCanQual.Count > 0)
                  {
                        dgEducation.DataSource = listCanQual;
                        dgEducation.DataBind();
                  }

                  return listCanQual;
            }




            private void CandidateProfessionalExp(String lingo)
            {
                  // Convert.ToInt32 turns a missing session value (null) into 0.
                  int candidateID = Convert.ToInt32(BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));

                  // Retrieve professional experience info
                  objRetrieveCandidateInfo.retrieveCandidateProExp(candidateID, lingo);

                  ArrayList listCanPrEx = (ArrayList)BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE_FULL", Session);

                  // We need to verify if recruiter has access to entire experience section of candidate profile.
                  int positionID = 0;

                  // Prefers the dashboard position and falls back to POSITION_SID when that is
                  // missing or 0. A final 0 means there is no position, and masking is skipped.
                  object positionItem = BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
                  if (positionItem != null)
                  {
                        positionID = Convert.ToInt32(positionItem);

                  }
                  if (positionID == 0)
                  {

                        positionItem = BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
                        if (positionItem != null)
                        {
                              positionID = Convert.ToInt32(positionItem);
                        }
                  }


                  // Masking applies only when a position is known and the candidate has no
                  // invitation for it.
                  if (positionID != 0)
                  {
                        bool hasInvitation = GetInvitationStatus(candidateID, positionID);


                        if (!hasInvitation)
                        {

                              string hName = GetLocalResourceObject("willbe.text").ToString();

                              // Each entry with hideCompanyName set gets the placeholder text. The
                              // entry is stored back into the list so the change holds even if
                              // CandidateProExperience is a value type.
                              for (int iX = 0; iX < listCanPrEx.Count; iX++)
                              {
                                    CandidateProExperience candidateExp = (CandidateProExperience)listCanPrEx[iX];

                                    if (candidateExp.hideCompanyName == true)
                                    {
                                          candidateExp.hiringDeptName = hName;

                                          // Modify Hiring Company Name
                                          listCanPrEx[iX] = candidateExp;
                                    }

                              }

                        }
                  }

                  // Bind datagrid
                  if (listCanPrEx != null && listCanPrEx.Count > 0)
                  {
                        // Binding happens after masking, so the grid shows the replaced names.
                        dgExp.DataSource = listCanPrEx;
                        dgExp.DataBind();
                  }

            }

            /// <summary>
            /// Returns false without querying when either id is zero or negative. Otherwise
            /// CompanyDBUtil decides the result.
            /// </summary>
            private bool GetInvitationStatus(int candidateID, int positionID)
            {
                  if (positionID <= 0 || candidateID <= 0)
                        return false;

                  // Get candidate invitation status

                  return (CompanyDBUtil.GetInvitationStatusByCandidateAndPosition(candidateID, positionID));

            }

            /// <summary>
            /// Runs for each grid row except the header. It reloads the record by its Sid and fills
            /// the txtDates label with HTML-encoded values. A current role reads, for example,
            /// "3/2019 - " followed by the localized present text. A finished role reads "3/2019 -
            /// 6/2021".
            /// </summary>
            protected void dgExp_ItemDataBound(object sender, DataGridItemEventArgs e)
            {
                  if (e.Item.ItemType != ListItemType.Header)
                  {
                        Label label = e.Item.FindControl("txtDates") as Label;
                        CandidateProExperience item = (CandidateProExperience)e.Item.DataItem;

                        if (label != null)
                        {
                              CandidateProExperience exp = CandidateDBUtil.RetrieveCandidateProExperienceByPK(item.Sid, GetGlobalResourceObject("Resources", "Lingo").ToString());

                              if (exp.Current)
                              {
                                    label.Text = HttpUtility.HtmlEncode(exp.fromMonth) + "/" + HttpUtility.HtmlEncode(exp.fromYear) + " - " + this.GetLocalResourceObject("present.text").ToString() + "";
                              }
                              else
                              {
                                    label.Text = HttpUtility.HtmlEncode(exp.fromMonth) + "/" + HttpUtility.HtmlEncode(exp.fromYear) + " - " + HttpUtility.HtmlEncode(exp.toMonth) + "/" + HttpUtility.HtmlEncode(exp.toYear) + "";
                              }
                        }
                  }


            }




      }
}
