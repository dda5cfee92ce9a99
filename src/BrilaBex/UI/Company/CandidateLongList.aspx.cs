/*
 * Shows the ranked long list of candidates for one position and lets a company user refine the
 * search, shortlist candidates or remove them. The position comes from the positionSid query
 * value. GetPositionSidFromQueryString also copies it into the company session as
 * DASHBOARD_POSITION_SID, the key ConfirmLongList reads. On first load the job-spec weighting
 * comes from configuration and a search runs at once. On a postback the weighting is read back
 * from the posted criteria control, and a save plus a new search runs only when the hidden submit
 * field names that action. Results go to session and to the long-list user control, whose
 * selections drive Next and Remove.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Collections;


using BrilaBex.CommonClasses;


using Gensx.Web.UI;

using Brilabex.Admin.Biz.Entity;

using com.brilabex.template;

using UI.UserControls;

namespace BrilaBex.UI.Company {
   public class CandidateLongList : BaseCompany {
      private const int RANK_COLUMN = 0;
      private const int SEARCH_RESULT_COLUMN = 2;
      private const int HIDDEN_CANDIDATE_SID_COLUMN = 3;
      /// <summary>
      /// Both are passed unchanged as the second and third arguments of the ranked-candidate
      /// retrieval in SearchCandidates.
      /// </summary>
      private const string OPENJOBDETAILS = "OpenJobDetails";
      private const string KSC = "Off";
      /// <summary>
      /// Value the client writes into candidateLongListSubmitId to ask Page_Load for a save
      /// followed by a new search.
      /// </summary>
      private const string idSaveAllChangesAndConductSearch = "saveAllChangesAndConductSearch";

      /// <summary>
      /// Weight given to the job specification in ranking, with 100 minus it shown as the refer
      /// score. It is replaced on every request before SearchCandidates reads it: from
      /// configuration on first load, or from the posted jobSpecScore field on postback, where an
      /// absent field gives -1.
      /// </summary>
      private int jobSpecPercent = 70;

      private void Page_Load(object sender, System.EventArgs e) {
         var lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

         try {
            // Registered on every request, postback or not, so the hidden field is always rendered
            // with the value btnNext.
            Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");

            if (IsPostBack) {
               // Read from the raw form by the control's UniqueID, so the value posted from the
               // browser is used. A non-numeric value makes int.Parse throw; the outer catch hands
               // that to the error handler and no search runs.
               var jobSpecPer = Request.Params[ctrlLongListCriterias.jobSpecScore.UniqueID];

               jobSpecPercent = int.Parse(jobSpecPer == null ? "-1" : jobSpecPer.ToString());

               var sourceId = candidateLongListSubmitId.Value;

               switch (sourceId) {

                  case idSaveAllChangesAndConductSearch:
                     saveAllChangesAndConductSearch_Click(lingo);
                     // Cleared after use so the value rendered back is empty, and a later postback
                     // such as a Next or Remove click does not repeat the save and search.
                     candidateLongListSubmitId.Value = "";
                     break;
               }

            } else {
               var ht = BrilaBex.DBUtils.GeneralDBUtil.RetrieveConfiguration();
               var config = (Brilabex.Admin.Biz.Entity.Configuration)ht["Job Spec Percent"];
               // Example: a configured value of 70 puts 70 in jobSpecScore and 30 in referScore. A
               // missing entry or a non-numeric value throws here, and the search is skipped.
               jobSpecPercent = int.Parse(config.ConfigValue);

               ctrlLongListCriterias.jobSpecScore.Value = jobSpecPercent.ToString();
               ctrlLongListCriterias.referScore.Value = (100 - jobSpecPercent).ToString();

               // Also stores the position and its sid in session before the search runs.
               Position position = GetPositionDetailsFromPositionSid(lingo);

               if (null != position) {
                  lblJobPositionSid.Text = position.Sid.ToString();
                  lblJobPositionName.Text = position.positionName;
               }
               SearchCandidates(lingo);
            }
         }
         catch (Exception exception) {
            BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
         }
      }

      private void SearchCandidates(string lingo) {

         try {
            int positionSid = this.GetPositionSidFromQueryString();
            // A missing or invalid positionSid yields -1, so the method returns without touching
            // the count label or the Next button.
            if(positionSid<1)return;
            ArrayList arrCandidates = BrilaBex.DBUtils.GeneralDBUtil.RetrieveFilterAndRankedCandidates(positionSid,
                  OPENJOBDETAILS, KSC, jobSpecPercent, lingo);

            // A null result disables Next. A non-null list, even an empty one, enables it and
            // replaces CANDIDATE_LIST in session before the user control renders it.
            if (null != arrCandidates) {

               BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CANDIDATE_LIST", Session, arrCandidates);
               lblPositioncounts.Text = arrCandidates.Count.ToString();
               btnNext.Enabled = true;
               longList.SearchCandidates(arrCandidates, lingo);
            } else {

               btnNext.Enabled = false;
            }
         }
         catch (Exception exception) {
            // Failures go back to the caller, where the catch in Page_Load hands them to the error
            // handler.
            throw exception;
         }
      }
      /// <summary>
      /// Saves the three weight sets held by the criteria control. Together with
      /// updatePositionSearchType, this is the write half of the save-and-search action.
      /// </summary>
      private void SaveAllChild() {
         ctrlLongListCriterias.SaveResponsibilityWeights();
         ctrlLongListCriterias.SaveCharacterWeights();
         ctrlLongListCriterias.SaveWinningAttributeWeights();
      }

      private void saveAllChangesAndConductSearch_Click(string lingo) {
         ctrlLongListCriterias.updatePositionSearchType();
         SaveAllChild();
         // The search runs last, after all the criteria writes of this request.
         SearchCandidates(lingo);
      }

      /// <summary>
      /// Returns null when positionSid is missing or below 1, when no row comes back, or when
      /// retrieval fails. Otherwise it uses the first row and stores the sid under three
      /// company-session keys and directly as Session["POSITION_SID"].
      /// </summary>
      private Position GetPositionDetailsFromPositionSid(string lingo) {

         Position _Position = null;
         try {

            int iPositionSid = GetPositionSidFromQueryString();
            if (iPositionSid < 1) return null;
            ArrayList arrPositionData = BrilaBex.DBUtils.CompanyDBUtil.retrievePosition(iPositionSid, lingo);
            if (null != arrPositionData) {
               if (arrPositionData.Count > 0) {
                  _Position = (Position)arrPositionData[0];
                  BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, _Position);
                  BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, iPositionSid);

                  BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, iPositionSid);
                  Session["POSITION_SID"] = iPositionSid;
               }
            }
         }
         catch (Exception exception) {
            BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
         }
         return _Position;
      }

      /// <summary>
      /// Returns -1 when positionSid is absent or not a number; the conversion error is handled,
      /// not thrown. Any present numeric value, even 0 or negative, is written to
      /// DASHBOARD_POSITION_SID, and several methods call this, so that write can happen more than
      /// once per request.
      /// </summary>
      private int GetPositionSidFromQueryString() {
         int iPositionSid = -1;

         string strPositionSid = string.Empty;
         try {
            strPositionSid = Request.QueryString.Get("positionSid");

            if (null != strPositionSid) {
               iPositionSid = Convert.ToInt32(strPositionSid);
               BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, iPositionSid);
            }
         }
         catch (Exception exception) {
            BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
         }

         return iPositionSid;
      }
      #region Web Form Designer generated code
      protected override void OnInit(EventArgs e) {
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
      private void InitializeComponent() {
         this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
         this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
         this.Load += new System.EventHandler(this.Page_Load);

      }
      #endregion
      /// <summary>
      /// A null or empty list disables Next. A non-empty list is bound to dgLongList, counted in
      /// the label and kept in session as DASHBOARD_LONG_LIST, which GetLongListFromSession reads
      /// back.
      /// </summary>
      private void BindDataToGrid(ArrayList arrCandidates) {
         if (null == arrCandidates) {
            btnNext.Enabled = false;
            return;
         }

         if (null != arrCandidates) {
            if (arrCandidates.Count > 0) {
               dgLongList.DataSource = arrCandidates;
               dgLongList.DataBind();
               lblPositioncounts.Text = arrCandidates.Count.ToString();
               BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_LONG_LIST", Session, arrCandidates);
               btnNext.Enabled = true;
            } else {
               btnNext.Enabled = false;

            }
         }
      }

      private void btnNext_Click(object sender, System.EventArgs e) {
         // At least one candidate must be selected; otherwise an alert is shown and nothing
         // changes.
         if (longList.NoCandidatesSelected()) {
            BrilaBex.CommonClasses.MessageBox.CreateMessageAlert(this, GetLocalResourceObject("Pleaseselectat.text").ToString(), "strKey2");
            return;
         }

         longList.ConvertSelectedLongListToShortList();

         // The redirect passes false so the current request is not ended by an abort. The
         // itemIndex query value is carried forward to the short-list page.
         Response.Redirect(string.Format("{0}?itemIndex={1}", this.ResolveUrl("~/UI/Company/OpenJob/ShortListActivation.aspx"), GetGridItemIndexFromQueryString()), false);
      }
      private void btnRemove_Click(object sender, System.EventArgs e) {

         if (longList.NoRemoveCandidatesSelected()) {
            BrilaBex.CommonClasses.MessageBox.CreateMessageAlert(this, GetLocalResourceObject("Pleaseselectat.text").ToString(), "strKey2");
            return;
         }

         // Returns -1 if positionSid is missing, and that value goes to the delete unchanged.
         int positionSid = GetPositionSidFromQueryString();

         ArrayList arrCanSids = longList.GetSelectedRemoveCandidate();

         BrilaBex.DBUtils.CompanyDBUtil.deleteOpenJobDetails(positionSid, arrCanSids);

         Response.Redirect(this.ResolveUrl("~/UI/Company/OpenJob/OpenPositions.aspx"), false);
      }
      /// <summary>
      /// Returns null when DASHBOARD_LONG_LIST is absent or is not an ArrayList; the cast error is
      /// handled and not rethrown.
      /// </summary>
      private ArrayList GetLongListFromSession() {
         ArrayList arrli = null;

         object objLongList = null;
         try {
            objLongList = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_LONG_LIST", Session);
            if (null != objLongList) {
               arrli = (ArrayList)objLongList;
            }
         }
         catch (Exception exception) {
            BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
         }
         return arrli;
      }

      #region controls
      protected com.brilabex.template.ContentRegion title;
      protected com.brilabex.template.MasterPage MPContainer;
      protected System.Web.UI.WebControls.Label lblJobPositionName;
      protected System.Web.UI.WebControls.DataGrid dgLongList;
      protected System.Web.UI.WebControls.Button btnNext;
      protected System.Web.UI.WebControls.Label lblPositioncounts;
      protected com.brilabex.template.ContentRegion body;
      protected System.Web.UI.WebControls.Label lblJobPositionSid;
      /// <summary>
      /// Criteria control that holds the job-spec and refer score fields and saves the weight sets.
      /// </summary>
      protected global::UI.UserControls.SearchControl2 ctrlLongListCriterias;
      protected global::UI.UserControls.LongList longList;
      protected System.Web.UI.HtmlControls.HtmlInputHidden candidateLongListSubmitId;
      protected System.Web.UI.WebControls.Button btnRemove;
      #endregion
   }
}
