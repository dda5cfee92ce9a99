/*
 * A user control that shows three rows, each with a language drop-down and written and spoken
 * competency selects. Row index 0–2 ties the numbered controls into parallel arrays, and that
 * index is also passed to the data layer as the row position. BindLanguage(string) must run first:
 * it fills all six competency selects with a fixed three-item list. The other BindLanguage
 * overloads call it, then bind the language lists from the dialect master and restore saved
 * choices. The UpdateLanguage overloads walk the rows and send each one to GeneralDBUtil, and two
 * server validators check the rows on postback.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrilaBex.CommonClasses;
using BrilaBex;
using BrilaBex.DBUtils;
using Priremex.BrilaBex.DataAccess;
using Priremex.BrilaBex.DataAccess.MainDAL;
using System.Data;
using Brilabex.Admin.Biz.Entity.Common;

namespace UI.UserControls
{
	/// <summary>
	///		Summary description for Language.
	/// </summary>
	public class Language : System.Web.UI.UserControl
	{
        /// <summary>
        /// Competency selects are numbered to match LanguageList0–2 and are grouped with them by
        /// index in every method below.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect writtenCompetency0;
        protected System.Web.UI.HtmlControls.HtmlSelect spokenCompetency0;
        protected System.Web.UI.HtmlControls.HtmlSelect spokenCompetency1;
        protected System.Web.UI.HtmlControls.HtmlSelect writtenCompetency2;
        protected System.Web.UI.HtmlControls.HtmlSelect spokenCompetency2;
        protected System.Web.UI.HtmlControls.HtmlSelect writtenCompetency1;
        protected System.Web.UI.HtmlControls.HtmlTable tableLangauge;
        protected System.Web.UI.HtmlControls.HtmlTableCell columnLangauge0;
        protected System.Web.UI.HtmlControls.HtmlTableCell columnLangauge1;
        protected System.Web.UI.HtmlControls.HtmlTableCell columnLangauge2;
        protected System.Web.UI.WebControls.DropDownList LanguageList0;
        protected System.Web.UI.WebControls.DropDownList LanguageList1;
        protected System.Web.UI.WebControls.DropDownList LanguageList2;
        protected System.Web.UI.WebControls.CustomValidator languageValidator;
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected System.Web.UI.WebControls.DropDownList ddnWritten;
      # region Data members
        public enum DisplayModeType { PARTIAL, FULL };
        protected DisplayModeType displayModeType = DisplayModeType.FULL;
        private int[] arrLanguageDialectSid = new int[3];
        #region Default Values
        /// <summary>
        /// Localized item texts loaded by BindLanguage(string) and read by CreateDataSource, so
        /// they must be set before the data source is built or the items get null text.
        /// </summary>
        protected string select;
        protected string good;
        protected string fair;
		#endregion
		#endregion

        #region CreateDataSet
        /// <summary>
        /// The resource strings are fetched before CreateDataSource because it reads them. One
        /// DataSet feeds all six selects, so each select gets items in the same order: index 0
        /// "select" (value "0"), 1 "good" (value "1"), 2 "fair" (value "2"). Later code relies on
        /// index equalling value. The lingo parameter is not used here.
        /// </summary>
        public void BindLanguage(string lingo)
        {
            good = GetGlobalResourceObject("Resources", "good").ToString();
            fair = GetGlobalResourceObject("Resources", "fair").ToString();
            select = GetGlobalResourceObject("Resources", "select").ToString();
            #region HTML Table Style
            DataSet ds;
            ds = CreateDataSource();

            writtenCompetency0.DataSource = ds;
            writtenCompetency0.DataTextField = "text";
            writtenCompetency0.DataValueField = "value";
            writtenCompetency0.DataBind();

            writtenCompetency1.DataSource = ds;
            writtenCompetency1.DataTextField = "text";
            writtenCompetency1.DataValueField = "value";
            writtenCompetency1.DataBind();

            writtenCompetency2.DataSource = ds;
            writtenCompetency2.DataTextField = "text";
            writtenCompetency2.DataValueField = "value";
            writtenCompetency2.DataBind();

            spokenCompetency0.DataSource = ds;
            spokenCompetency0.DataTextField = "text";
            spokenCompetency0.DataValueField = "value";
            spokenCompetency0.DataBind();

            spokenCompetency1.DataSource = ds;
            spokenCompetency1.DataTextField = "text";
            spokenCompetency1.DataValueField = "value";
            spokenCompetency1.DataBind();

            spokenCompetency2.DataSource = ds;
            spokenCompetency2.DataTextField = "text";
            spokenCompetency2.DataValueField = "value";
            spokenCompetency2.DataBind();
            #endregion
        }

		/// <summary>
		/// Builds a one-table DataSet with string columns "value" and "text" and three rows in a
		/// fixed order. That order makes each item's position equal its numeric value, which lets
		/// the bind and update methods swap SelectedIndex and stored ids.
		/// </summary>
		DataSet CreateDataSource()
		{
			DataTable dt = new DataTable("ParentTable");
			DataColumn dc = new DataColumn();
			DataRow dr;

			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "value";      
			dc.ReadOnly = false;
			dc.Unique = false;
			dt.Columns.Add(dc);       

			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "text";      
			dc.ReadOnly = false;
			dc.Unique = false;
			dt.Columns.Add(dc);       
                       
			dr = dt.NewRow();
			dr["text"] = select;
			dr["value"] = "0";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["text"] = good;
			dr["value"] = "1";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["text"] = fair;
			dr["value"] = "2";
			dt.Rows.Add(dr);

			DataSet ds = new DataSet();
			ds.Tables.Add(dt);
			return ds;
		}
		#endregion

        /// <summary>
        /// Nothing in the control writes this field apart from the property setter; the validators
        /// report through their own args instead.
        /// </summary>
        private bool isValid = false;
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set { isValid = value; }
        }

        #region Page Load

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the validator and Load handlers are
			// attached before those events can fire.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.languageValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.languageValidator_ServerValidate);
            this.CustomValidator1.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator1_ServerValidate);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}
		#endregion

        /// <summary>
        /// Reads the saved language rows for a candidate, company and job position with the same
        /// flag set the four-argument BindLanguage uses for reading. ret is passed by value and
        /// stays 0, and the language code comes from the "Lingo" resource.
        /// </summary>
        public ArrayList RetreiveLanguage(int candidateSid, int companySid, int jobPositionSid)
        {
            int ret = 0;
            ArrayList arrLanguage = GeneralDBUtil.Language(0, candidateSid, companySid, jobPositionSid, 0, 0, true, false, false, ret, GetGlobalResourceObject("Resources","Lingo").ToString());
            return arrLanguage;
        }

		# region Public functions supporting Page
        /// <summary>
        /// Binds for a candidate only. The dialect master is loaded with the "Lingo" resource,
        /// while the lingo parameter is passed to LanguageRelatedCriteria. If the master list is
        /// null or empty, the language lists stay unbound but the competency selects remain filled
        /// from the first call.
        /// </summary>
        public void BindLanguage(int candidateSid, string lingo)
        {
            BindLanguage(lingo);
            try
            {
                ArrayList LanguageDialect = GeneralDBUtil.RetrieveLanguageDialectMaster(GetGlobalResourceObject("Resources", "Lingo").ToString());
                DropDownList[] arrLanguageList = new DropDownList[3] { LanguageList0, LanguageList1, LanguageList2 };
                HtmlSelect[] arrWrittenCompetency = new HtmlSelect[3] { writtenCompetency0, writtenCompetency1, writtenCompetency2 };
                HtmlSelect[] arrSpokenCompetency = new HtmlSelect[3] { spokenCompetency0, spokenCompetency1, spokenCompetency2 };


                if (LanguageDialect != null && LanguageDialect.Count > 0)
                {
                    CandidateDAL cDAL = new CandidateDAL();
                    DataSet writeReport = cDAL.GetApplicantWriteReport_All();
                    DataSet makePresentation = cDAL.GetApplicantMakePresentation_All();
                    for (int i = 0; i < arrLanguageList.Length; i++)
                    {
                        arrLanguageList[i].DataSource = LanguageDialect;
                        arrLanguageList[i].DataTextField = "description";
                        arrLanguageList[i].DataValueField = "languageDialectSid";
                        arrLanguageList[i].DataBind();
                    }

                    // Reads the candidate's language criteria with the read flag set and company,
                    // job and dialect arguments at 0.
                    ArrayList arrLanguageRelatedCriteria = GeneralDBUtil.LanguageRelatedCriteria(0, candidateSid, 0, 0, 0, 0, 0, true, false, false, 0, lingo);
                    if (arrLanguageRelatedCriteria != null)
                    {
                        int j = 0, placeInList = 0;
                        foreach (LanguageRelatedCriteriaEntity languagData in arrLanguageRelatedCriteria)
                        {
                            // Only entries with DirectSupervisorSid 0 are shown. Each is placed in
                            // the row given by its own PlaceInList rather than by list order, so
                            // PlaceInList must be 0–2. Anything else throws
                            // IndexOutOfRangeException, which the catch absorbs, and the remaining
                            // entries are left unshown.
                            if (languagData.DirectSupervisorSid == 0)
                            {
                                placeInList = languagData.PlaceInList;
                                arrLanguageList[placeInList].SelectedValue = languagData.LanguageSid.ToString();
                                // The selects are set by value, so WriteReportSid and
                                // MakePresentationSid must be 0, 1 or 2 to match an item.
                                arrWrittenCompetency[placeInList].Value = languagData.WriteReportSid.ToString();
                                arrSpokenCompetency[placeInList].Value = languagData.MakePresentationSid.ToString();

                                arrWrittenCompetency[placeInList].Value = languagData.WriteReportSid.ToString();

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are passed to ErrorHandler and not rethrown. Controls keep whatever was
                // set before the failure.
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Binds for a candidate, company and job position. Unlike the two-argument overload, saved
        /// entries fill rows in list order starting at row 0. A fourth entry would index past row 2
        /// and throw into the catch.
        /// </summary>
        public void BindLanguage(int candidateSid, int companySid, int jobPositionSid, string lingo)
        {
            BindLanguage(lingo);
            try
            {
                ArrayList LanguageDialect = GeneralDBUtil.RetrieveLanguageDialectMaster(GetGlobalResourceObject("Resources", "Lingo").ToString());
                DropDownList[] arrLanguageList = new DropDownList[3] { LanguageList0, LanguageList1, LanguageList2 };
                HtmlSelect[] arrWrittenCompetency = new HtmlSelect[3] { writtenCompetency0, writtenCompetency1, writtenCompetency2 };
                HtmlSelect[] arrSpokenCompetency = new HtmlSelect[3] { spokenCompetency0, spokenCompetency1, spokenCompetency2 };

                if (LanguageDialect != null && LanguageDialect.Count > 0)
                {
                    for (int i = 0; i < arrLanguageList.Length; i++)
                    {
                        arrLanguageList[i].DataSource = LanguageDialect;
                        arrLanguageList[i].DataTextField = "description";
                        arrLanguageList[i].DataValueField = "languageDialectSid";
                        arrLanguageList[i].DataBind();
                    }

                    ArrayList arrLanguage = GeneralDBUtil.Language(0, candidateSid, companySid, jobPositionSid, 0, 0, true, false, false, 0, GetGlobalResourceObject("Resources", "Lingo").ToString());
                    if (arrLanguage != null)
                    {
                        int j = 0, langIndex = 0;
                        
                        foreach (LanguageEntity languagData in arrLanguage)
                        {
                            // LanguageDialect_SidToSelectedIndex returns Count for an unknown id,
                            // so this check leaves the row's language unselected. Example: with 5
                            // dialects and no match, it returns 5, which is not below 5, so
                            // nothing is selected.
                            langIndex = LanguageDialect_SidToSelectedIndex(languagData.LanguageDialectSid, LanguageDialect);
                            if (langIndex < LanguageDialect.Count)
                                arrLanguageList[j].SelectedIndex = langIndex;
                            // The stored competency id is used directly as an item index, which
                            // works only because CreateDataSource makes index equal value.
                            // Example: WrittenCompetencySid 2 selects index 2, "fair".
                            arrWrittenCompetency[j].SelectedIndex = languagData.WrittenCompetencySid;
                            arrSpokenCompetency[j].SelectedIndex = languagData.SpokenCompetencySid;
                            j++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }
		#endregion

        #region Insert & Update LanguageProficiency
        /// <summary>
        /// Saves rows through LanguageRelatedCriteria, with i as the row position. A row counts as
        /// empty when no language is chosen (value 0) or both competencies are 0. Empty rows are
        /// sent with the third flag set and their selects reset to the first item. Filled rows are
        /// sent with the second flag and the dialect id. A failed conversion ends the loop in the
        /// catch; rows before it have already been sent.
        /// </summary>
        public void UpdateLanguage(int candidateSid, string lingo)
        {
            int lnguageDialectSid = 0;
            DropDownList[] arrLanguageList = new DropDownList[3] { LanguageList0, LanguageList1, LanguageList2 };
            HtmlSelect[] arrWrittenCompetency = new HtmlSelect[3] { writtenCompetency0, writtenCompetency1, writtenCompetency2 };
            HtmlSelect[] arrSpokenCompetency = new HtmlSelect[3] { spokenCompetency0, spokenCompetency1, spokenCompetency2 };
            try
            {
                for (int i = 0; i < arrLanguageList.Length; i++)
                {
                    lnguageDialectSid = Convert.ToInt32(arrLanguageList[i].SelectedValue);
                    int writeReportSid = Convert.ToInt32(arrWrittenCompetency[i].Value);
                    int spokenCompetencySid = Convert.ToInt32(arrSpokenCompetency[i].Value);

                    if (lnguageDialectSid == 0 || (Convert.ToInt32(writeReportSid) == 0 && Convert.ToInt32(spokenCompetencySid) == 0))
                    {
                        GeneralDBUtil.LanguageRelatedCriteria(i, candidateSid, 0, 0, 0, 0, 0, false, false, true, 0, lingo);
                        arrWrittenCompetency[i].SelectedIndex = 0;
                        arrSpokenCompetency[i].SelectedIndex = 0;
                    }
                    else
                    {
                        // SelectedIndex is passed where the stored ids are expected; with the
                        // fixed item order these are the same numbers as the values read above.
                        GeneralDBUtil.LanguageRelatedCriteria(i, candidateSid, 0, 0, arrWrittenCompetency[i].SelectedIndex, arrSpokenCompetency[i].SelectedIndex, 0, false, true, false, lnguageDialectSid, lingo);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Company/job variant that saves through GeneralDBUtil.Language. Here a row counts as
        /// empty only when its language value is 0. A row with a language but both competencies at
        /// 0 is still sent as a filled row, unlike the candidate-only overload.
        /// </summary>
        public void UpdateLanguage(int candidateSid, int companySid, int jobPositionSid)
        {

            int lnguageDialectSid = 0;
            DropDownList[] arrLanguageList = new DropDownList[3] { LanguageList0, LanguageList1, LanguageList2 };
            HtmlSelect[] arrWrittenCompetency = new HtmlSelect[3] { writtenCompetency0, writtenCompetency1, writtenCompetency2 };
            HtmlSelect[] arrSpokenCompetency = new HtmlSelect[3] { spokenCompetency0, spokenCompetency1, spokenCompetency2 };
            try
            {
                for (int i = 0; i < arrLanguageList.Length; i++)
                {
                    lnguageDialectSid = Convert.ToInt32(arrLanguageList[i].SelectedValue);
                    if (lnguageDialectSid == 0)
                    {
                        GeneralDBUtil.Language(i, candidateSid, companySid, jobPositionSid, 0, 0, false, false, true, 0, GetGlobalResourceObject("Resources", "Lingo").ToString());
                        arrWrittenCompetency[i].SelectedIndex = 0;
                        arrSpokenCompetency[i].SelectedIndex = 0;
                    }
                    else
                    {
                        GeneralDBUtil.Language(i, candidateSid, companySid, jobPositionSid, arrWrittenCompetency[i].SelectedIndex, arrSpokenCompetency[i].SelectedIndex, false, true, false, lnguageDialectSid, GetGlobalResourceObject("Resources", "Lingo").ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }

        #endregion


		#region Properties
		/// <summary>
		/// Holds the display mode, FULL by default; the property only stores and returns it.
		/// </summary>
		public DisplayModeType DisplayMode
		{
			set { displayModeType = value; }
			get { return displayModeType; }
		}

       
		/// <summary>
		/// These properties read and write a select by item value, so the meaningful values are
		/// "0", "1" and "2".
		/// </summary>
		public string WrittenCompetency0
		{
			set { writtenCompetency0.Value = value; }
			get { return writtenCompetency0.Value; }
		}

		public string SpokenCompetency0
		{
			set { spokenCompetency0.Value = value; }
			get { return spokenCompetency0.Value; }
		}

		public string WrittenCompetency1
		{
			set { writtenCompetency1.Value = value; }
			get { return writtenCompetency1.Value; }
		}

		public string SpokenCompetency1
		{
			set { spokenCompetency1.Value = value; }
			get { return spokenCompetency1.Value; }
		}

		public string WrittenCompetency2
		{
			set { writtenCompetency2.Value = value; }
			get { return writtenCompetency2.Value; }
		}

		public string SpokenCompetency2
		{
			set { spokenCompetency2.Value = value; }
			get { return spokenCompetency2.Value; }
		}
       
		#endregion
        #region Private Methods
        /// <summary>
        /// Linear search that returns the position of the first dialect whose id matches. The
        /// language lists are bound from this same ArrayList in the same order, so the position is
        /// also the drop-down index. An unmatched id returns Count. A null list makes the foreach
        /// throw, and the catch returns 0. Example: ids [4, 7, 9] give 1 for id 7 and 3 for id 8.
        /// </summary>
        private int LanguageDialect_SidToSelectedIndex(int LanguageDialectSid, ArrayList arrLanguageDialect)
        {

            int selectedIndex = 0;

            try
            {
                foreach (LanguageDialectEntity language in arrLanguageDialect)
                {
                    if (LanguageDialectSid == language.languageDialectSid)
                        return selectedIndex;
                    selectedIndex++;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            return selectedIndex;
           
        }
        #endregion

        /// <summary>
        /// Fails when two rows pick the same language, ignoring index 0 (no choice) and clamping -1
        /// to 0. args.IsValid starts true and is only ever set false here. Example: indexes 2, 0, 2
        /// fail because row 0 equals row 2; indexes 0, 0, 3 pass.
        /// </summary>
        private void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            int selectedindex0 = LanguageList0.SelectedIndex < 0 ? 0 : LanguageList0.SelectedIndex;
            int selectedindex1 = LanguageList1.SelectedIndex < 0 ? 0 : LanguageList1.SelectedIndex;
            int selectedindex2 = LanguageList2.SelectedIndex < 0 ? 0 : LanguageList2.SelectedIndex;

            if (selectedindex0 > 0 && (selectedindex0 == selectedindex1 || selectedindex0 == selectedindex2))
            {
                args.IsValid = false;
            }
            else if (selectedindex1 > 0 && (selectedindex1 == selectedindex0 || selectedindex1 == selectedindex2))
            {
                args.IsValid = false;
            }
            else if (selectedindex2 > 0 && (selectedindex2 == selectedindex0 || selectedindex2 == selectedindex1))
            {
                args.IsValid = false;
            }
        }

        private void languageValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {


            // Starts invalid, and passes only when at least one row has a language and both
            // competencies past the first item. Example: a row with 3, 1, 0 does not count; a row
            // with 2, 2, 1 does.
            args.IsValid = false;
            if ((LanguageList0.SelectedIndex > 0 && writtenCompetency0.SelectedIndex > 0 && spokenCompetency0.SelectedIndex > 0)
                || (LanguageList1.SelectedIndex > 0 && writtenCompetency1.SelectedIndex > 0 && spokenCompetency1.SelectedIndex > 0)
                || (LanguageList2.SelectedIndex > 0 && writtenCompetency2.SelectedIndex > 0 && spokenCompetency2.SelectedIndex > 0)
                )
            {
                args.IsValid = true;
            }
           
        }

    }
}
