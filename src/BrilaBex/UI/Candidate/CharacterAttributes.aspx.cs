/*
 * Lets a candidate rank personality strengths: three list boxes offer strengths by category and a
 * fourth holds the candidate's ranked choices. On the first request, Page_Load fills the three
 * category lists from the strengths data set and the ranked list from session or the database. It
 * then removes ranked items from the category lists and records in selectedList where each one
 * came from. Both buttons run client script over the ranked list and hdRank before posting.
 * btnNext_Click checks hdRank, saves it through BuildEntityFromGUI, records the step as complete
 * and redirects. bRankSaveFailed carries a save failure from BuildEntityFromGUI back to
 * btnNext_Click within the same request.
 */
using System; 
using System.Collections; 
using System.Data; 
using System.Text;
using System.Web; 
using System.Web.Security; 
using System.Web.UI; 
using System.Web.UI.HtmlControls; 
using System.Web.UI.WebControls; 
using System.Web.UI.WebControls.WebParts; 
using Brilabex.Admin.Biz.Entity; 
using BrilaBex;
using BrilaBex.CommonClasses;
using BrilaBex.BusinessRules;
using BrilaBex.Interfaces;
using BrilaBex.DBUtils;
namespace BrilaBex.UI.Candidate 
{ 
	/// <summary>
	/// Implements the ICandidate entity methods, but only BuildGUIFromEntity, BuildEntityFromGUI
	/// and RetriveEntityByCandidateId read or write strength data.
	/// </summary>
	public class CharacterAttributes : BaseCandidate, ICandidate
	{ 
        /// <summary>
        /// Resolved in Page_Load and passed to GeneralUtil.createPopUp, whose script is registered
        /// under the key "StartUp".
        /// </summary>
        private const string COMMON_FREE_FORM = "~/UI/Common/PopupCommonFreeForm.aspx?";

        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.Image imgQuestion;
        protected ListBox lstPersonalityStrengths;
        protected ListBox lstPersonalityStrengths2;
        protected ListBox lstPersonalityStrengths3;
        protected ListBox lstRankStrengths;
        protected TextBox txtOther;
        protected Button btnBack;
        protected Button btnNext;
        protected com.brilabex.template.MasterPage MPContainer;
        protected com.brilabex.template.ContentRegion body;
        protected HtmlImage Img1;
        protected HtmlImage Img2;
        /// <summary>
        /// Carries the ranked list as the browser posts it; an empty string is read as "nothing
        /// ranked" by the validator, and the raw value is what BuildEntityFromGUI saves.
        /// </summary>
        protected HtmlInputHidden hdRank;
        protected PlaceHolder plhRewardTxt;
        /// <summary>
        /// Written by RemoveSelectedItems as "*"-separated "source:value" pairs, one per ranked
        /// item in ranked order.
        /// </summary>
        protected HtmlInputHidden selectedList;
        protected Label lblOutput;
        /// <summary>
        /// Starts false on each request and is set only in the catch of BuildEntityFromGUI.
        /// </summary>
        private bool bRankSaveFailed;

		 private void Page_Load(object sender, EventArgs e)
		 { 
            string sLingo = GetGlobalResourceObject("Resources","Lingo").ToString();
            // Both buttons run the same script so hdRank holds the current ranking whichever
            // button posts.
            btnBack.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstRankStrengths'),hdRank);");
            btnNext.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstRankStrengths'),hdRank);");
            ToolsClass.SetUpKeyDownFunction(txtOther, "btnAddOther");
			 try
			 { 
                Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
                 
                ShowHelp("CANDIDATE_PERSONALITY", this);

				 // Post backs skip this block, so the lists are not rebound over the user's
				 // changes.
				 if (!IsPostBack)
				 { 
                     //Sets up the page for inputting data
					
					CandidatePersonality objCandidatePersonality = new CandidatePersonality(); 

                     //Build GUI
                    BuildGUIFromEntity(objCandidatePersonality, sLingo);

                    // Must run before RemoveSelectedItems, which compares item texts across all
                    // four already-bound lists.
                    PupulateStrengthsList();

                    RemoveSelectedItems(lstRankStrengths,lstPersonalityStrengths,lstPersonalityStrengths2, lstPersonalityStrengths3);
                    
                    //show pop up
                    string sCommonFreeForm = ResolveUrl(COMMON_FREE_FORM);
                    String csname1 = GeneralUtil.createPopUp(sCommonFreeForm);
                    Page.ClientScript.RegisterStartupScript(GetType(), "StartUp", csname1, false);
                    plhRewardTxt.Visible = false;
				 }
			 } 
			 catch (Exception ex) 
			 { 
                ErrorHandler.HandleError(ex);
			 }
		 }
        /// <summary>
        /// Each ranked item starts as "0:0" and becomes "n:value" when a category list n (1–3)
        /// holds an item with the same trimmed text; that item is removed from the category list.
        /// Lists are checked in order 1, 2, 3, so a later match overwrites an earlier one. Example:
        /// ranked "Calm" and "Honest", with "Calm" found in list 2 with value 14 and "Honest" found
        /// nowhere, gives "2:14*0:0".
        /// </summary>
        private void RemoveSelectedItems(ListBox lstSelected, ListBox lst, ListBox lst2, ListBox lst3)
        {
            string[] strList = new string[lstSelected.Items.Count];
            for (int i = 0; i < strList.Length; i++)
            {
                strList[i]="0:0";
            }
            for (int i = 0; i < lstSelected.Items.Count; i++)
            {
                // Walking j downward lets RemoveAt drop an item without skipping the one that
                // shifts into its slot; every matching copy is removed.
                for (int j = (lst.Items.Count-1); j >= 0; j--)
                {
                    if (lst.Items[j].Text.Trim() == lstSelected.Items[i].Text.Trim())
                    {
                        // When one list has the same text twice, the lower index is visited last,
                        // so its value is the one kept.
                        strList[i]="1:"+ lst.Items[j].Value;
                        lst.Items.RemoveAt(j);
                    }
                }
            }
            for (int i = 0; i < lstSelected.Items.Count; i++)
            {
                for (int j = (lst2.Items.Count - 1); j >= 0; j--)
                {
                    if (lst2.Items[j].Text.Trim() == lstSelected.Items[i].Text.Trim())
                    {
                        strList[i] = "2:" + lst2.Items[j].Value;
                        lst2.Items.RemoveAt(j);
                    }
                }
            }
            for (int i = 0; i < lstSelected.Items.Count; i++)
            {
                for (int j = (lst3.Items.Count - 1); j >= 0; j--)
                {
                    if (lst3.Items[j].Text.Trim() == lstSelected.Items[i].Text.Trim())
                    {
                        strList[i] = "3:" + lst3.Items[j].Value;
                        lst3.Items.RemoveAt(j);
                    }
                }
            }
            string final = "";
            for (int i = 0; i < strList.Length; i++)
            {
                final += ( strList[i] + "*");
            }
            // Drops the trailing "*"; with no ranked items the string stays empty and selectedList
            // is set to "".
            if (final.Length > 0)
            {
                final = final.Substring(0, final.Length - 1);
            }
            selectedList.Value=final;
        }

        override protected void OnInit(EventArgs e) { 
            // 
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            // 
            InitializeComponent(); base.OnInit(e); }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor. 
        /// </summary> 
        private void InitializeComponent() { this.btnBack.Click += new System.EventHandler(this.btnBack_Click); this.btnNext.Click += new System.EventHandler(this.btnNext_Click); this.Load += new System.EventHandler(this.Page_Load); } 

        /// <summary>
        /// The business object is not used; only the ranked list is bound, using lingo for a
        /// database read.
        /// </summary>
        public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject , string lingo) 
        { 
			try 
			{				
                 
                PopulateStrengthsRankList(lingo);				
                 
			} 
			catch (Exception e) 
			{ 
				ErrorHandler.HandleError(e); 
			} 
		}
		
		public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, string lingo)
		{ 
			try 
			{
                CandidateDBUtil objCandDBUtil = new CandidateDBUtil();
                // Saves the raw hdRank string against the session's candidate SID. The returned
                // list is cached under CANDIDATE_PERSONALITY, which PopulateStrengthsRankList
                // reads before going to the database.
                System.Collections.ArrayList strengthList = CandidateDBUtil.InsertCandidatePersonality(hdRank.Value, BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session).ToString(), lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PERSONALITY", Session, strengthList);
			} 
			catch (Exception e) 
			{ 
				// Set before HandleError so btnNext_Click can stop before recording the step as
				// complete.
				bRankSaveFailed = true;
				ErrorHandler.HandleError(e); 
			} 
		}
		
        public void CreateEntity(BaseBusinessObject objBusinessObject, string lingo) 
        { 
			try 
			{
            // A null object is ignored; an object of another type fails the cast and goes to
            // HandleError.
            if (objBusinessObject == null) 
                { 
                    return; 
                }
            CandidatePersonality candidatePersonality = (CandidatePersonality)objBusinessObject;
            candidatePersonality.candidateSid = Convert.ToInt32( BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
            // Stores the entity object itself under the CANDIDATE_PERSONALITY session key.
            BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PERSONALITY", Session, candidatePersonality);
			} 
			catch (Exception e) 
			{ 
				BrilaBex.CommonClasses.ErrorHandler.HandleError(e); 
			}
        }
		
        public void UpdateEntity(BaseBusinessObject objBusinessObject, string lingo) 
        { 
			try 
			{
            if (objBusinessObject == null) 
                { 
                    return; 
                }
            // Only sets Sid on the given Candidate from the session value; nothing is saved here.
            Brilabex.Admin.Biz.Entity.Candidate candidate = (Brilabex.Admin.Biz.Entity.Candidate)objBusinessObject;
            candidate.Sid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
			} 
			catch (Exception e) 
			{ 
				BrilaBex.CommonClasses.ErrorHandler.HandleError(e); 
			} 
        }

        public void DeleteEntity(int iPrimaryKey)
		{ 
			try 
			{ 
			} 
			catch (Exception e) 
			{ 
				BrilaBex.CommonClasses.ErrorHandler.HandleError(e); 
			}				
		}
		
        public System.Collections.ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo) 
        { 
			// Stays null if the database call throws, so callers get null rather than an
			// exception.
			System.Collections.ArrayList returnObj = null;
			try 
			{                
                returnObj = CandidateDBUtil.RetrieveCandidatePersonality(iCandidateSid, lingo);                
			} 
			catch (Exception e) 
			{ 
				BrilaBex.CommonClasses.ErrorHandler.HandleError(e); 
			}				
			return returnObj; 
		}
		
        public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo) { 
			// Always null; this page has no single-record lookup.
			return null;
		}

        private bool lstRankStrengths_validator()
        {
            // Only ERR is ever shown; the builder message serves just to make the length nonzero.
            const string ERR = "Please fill in at least one character attribute";
            StringBuilder sbErrorMessage = new StringBuilder();

            // Only an exactly empty value fails, so a whitespace-only value passes.
            if (hdRank.Value == "")
                sbErrorMessage.Append("You must select at least one character.<br>");

            if (sbErrorMessage.Length > 0)
            {
                lblOutput.Text = ERR;
                return false;
            }
            else
                return true;
        }		
		
        private void btnNext_Click(Object sender, EventArgs e) 
        {
            string sLingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            try             
			{ 
                // Step completion is recorded only after the ranking has been saved. Note that
                // BuildEntityFromGUI handles its own errors, so a failed save is checked here
                // before the step is marked complete.
                if (Page.IsValid)
                {
                    // Despite its name, this flag holds the result of the ranking check.
                    bool bvalidUploadFile = lstRankStrengths_validator();
                    if (bvalidUploadFile)
                    {
                        CandidatePersonality objCandidatePersonality = new CandidatePersonality(); 

                        //Build CandidatePersonality Entity
                        BuildEntityFromGUI(objCandidatePersonality, sLingo);
                        // Returns without redirecting, so the error output stays and no completion
                        // row is written.
                        if (bRankSaveFailed)
                        {
                            return;
                        }

                        //Set up retrieval object
                        RetrieveCandidateInfo objInfo = new RetrieveCandidateInfo(Session);

                        //Get candidateSid from session
                        int candidateSid = objInfo.RetrieveCandidateSid();

                        //update adv resume completion table
                        bool bRtn = AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Character Attributes", true, 0, sLingo); 


                        //Go to next page
                        Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/Qualifications.aspx", false);
                        // Redirect with false does not end the response, so this return keeps any
                        // later code from running.
                        return;
                    }
                }
			} 
			catch (Exception ex) 
			{ 
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex); 
			}			
			 
		}
				
		private void btnBack_Click(Object sender, EventArgs e)
		{ 
			try 
			{ 
				if (Page.IsValid)
				{
                    // The back handler does not save hdRank, so unsaved ranking changes are
                    // dropped.
                    Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/WinningAttributesSummary.aspx", false);
                    return;
				}
			} 
			catch (Exception ex) 
			{ 
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex); 
			}
			 
		}
		//PopulateStrengthsList
        private void PupulateStrengthsList()
        {
            try
            {
                DataSet strengthList = CandidateDBUtil.ListPersonalityStrengths();
                string textField = "StrengthDesc";
                // Only the Lingo value "zh-cn" (in any case) selects the Chinese description
                // column; every other value uses StrengthDesc.
                if (GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
                {
                    textField = "StrengthDescZh_Cn";
                }
                if (null != strengthList)
                {
                    DataView dtView = new DataView(strengthList.Tables[0]);
                    // Builds the filter subCatagorySid='1'; the three views split one table into
                    // categories 1–3, each sorted by the displayed text.
                    dtView.RowFilter = "subCatagorySid='" + 1 + "'";
                    dtView.Sort = textField;

                    DataView dtView2 = new DataView(strengthList.Tables[0]);
                    dtView2.RowFilter = "subCatagorySid='" + 2 + "'";
                    dtView2.Sort = textField;

                    DataView dtView3 = new DataView(strengthList.Tables[0]);
                    dtView3.RowFilter = "subCatagorySid='" + 3 + "'";
                    dtView3.Sort = textField;

                    lstPersonalityStrengths.DataSource = dtView;
                    // Sid becomes each item's value, which RemoveSelectedItems copies into
                    // selectedList.
                    lstPersonalityStrengths.DataValueField = "Sid";
                    lstPersonalityStrengths.DataTextField = textField;
                    lstPersonalityStrengths.DataBind();

                    lstPersonalityStrengths2.DataSource = dtView2;
                    lstPersonalityStrengths2.DataValueField = "Sid";
                    lstPersonalityStrengths2.DataTextField = textField;
                    lstPersonalityStrengths2.DataBind();

                    lstPersonalityStrengths3.DataSource = dtView3;
                    lstPersonalityStrengths3.DataValueField = "Sid";
                    lstPersonalityStrengths3.DataTextField = textField;
                    lstPersonalityStrengths3.DataBind();

                }
            }
            catch (Exception e)
            {
                ErrorHandler.HandleError(e);
            }

        }
		
		private void PopulateStrengthsRankList(string lingo) 
		{ 
			try 
			{ 

                System.Collections.ArrayList strengthList;
                // The session copy, set after a save, wins over the database, so a saved ranking
                // is shown again without reloading it.
                if (BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PERSONALITY", Session) != null)
                {
                    strengthList = (System.Collections.ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PERSONALITY", Session);
                }
                else
                {
                    strengthList = CandidateDBUtil.RetrieveCandidatePersonality(Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), lingo);                
                }
                
                lstRankStrengths.DataSource = strengthList;
                // The objects in the list must expose strengthSid and strengthName, or DataBind
                // throws and HandleError takes it.
                lstRankStrengths.DataValueField = "strengthSid";
                lstRankStrengths.DataTextField = "strengthName";
                lstRankStrengths.DataBind();

			} 
			catch (Exception e) 
			{ 
				ErrorHandler.HandleError(e); 
			} 
		}
	}  
} 
