/*
 * Shows a job candidate a questionnaire for one position and stores the answers. On every request,
 * Page_Load reads the candidate and position ids from session. It asks AddCopy whether a
 * questionnaire applies and gets two lists back. BindPage fills the key-criteria rows from the
 * first item of the first list, and BindPage2 fills up to eight winning-attribute rows from the
 * second. Both stash database ids and years in the radio buttons' "value" attributes. Save, which
 * must run after Load so the ids and attributes are set, reads them back and writes one
 * key-criteria record plus one record per answered attribute row.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Priremex.BrilaBex.DataAccess.MainDAL;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;

namespace UI.UserControls
{
    public class QualificationQuestionnaire : System.Web.UI.UserControl
    {
        /// <summary>
        /// Controls declared in the markup. Each question has a label showing the criterion, a
        /// Yes/No radio pair, and a panel that BindPage or BindPage2 shows or hides. The Yes button
        /// (and, for attribute rows, the No button) also carries a "value" attribute that Save
        /// parses.
        /// </summary>
        protected Label lblLocation;
        protected RadioButton rdLocationYes;
        protected RadioButton rdLocationNo;
        protected Label lblDegree;
        protected RadioButton rdDegreeYes;
        protected RadioButton rdDegreeNo;
        protected Label lblProfessionalCertification;
        protected RadioButton rdCertificationYes;
        protected RadioButton rdCertificationNo;
        protected Label lblPreferredMajor;
        protected RadioButton rdPreferredMajorYes;
        protected RadioButton rdPreferredMajorNo;
        protected Label lblSalary;
        protected RadioButton rdSalaryYes;
        protected RadioButton rdSalaryNo;
        protected Label lblLanguage1;
        protected RadioButton rdLanguage1Yes;
        protected RadioButton rdLanguage1No;
        protected Label lblLanguage2;
        protected RadioButton rdLanguage2Yes;
        protected RadioButton rdLanguage2No;
        protected Label lblLanguage3;
        protected RadioButton rdLanguage3Yes;
        protected Panel pnlLocation;
        protected Panel pnlDegree;
        protected Panel pnlCertification;
        protected Panel pnlPreferredMajor;
        protected Panel pnlSalary;
        protected Panel pnlLanguage;
        protected Panel pnlLanguage1;
        protected Panel pnlLanguage2;
        protected Panel pnlLanguage3;
        protected RadioButton rdLanguage3No;
        protected CustomValidator CustomValidator1;
        protected CustomValidator Customvalidator2;
        protected CustomValidator Customvalidator3;
        protected CustomValidator Customvalidator4;
        protected CustomValidator Customvalidator5;
        protected CustomValidator Customvalidator6;
        protected CustomValidator Customvalidator7;
        protected CustomValidator Customvalidator8;
        protected Label lblWinningAttributes1;
        protected CustomValidator Customvalidator9;
        protected RadioButton rdWinningAttributes1Yes;
        protected RadioButton rdWinningAttributes1No;
        protected Panel pnlWinningAttributes;
        protected Label lblWinningAttributes2;
        protected CustomValidator Customvalidator10;
        protected RadioButton rdWinningAttributes2Yes;
        protected RadioButton rdWinningAttributes2No;
        protected Label lblWinningAttributes3;
        protected CustomValidator Customvalidator11;
        protected RadioButton rdWinningAttributes3Yes;
        protected RadioButton rdWinningAttributes3No;
        protected Label lblWinningAttributes4;
        protected CustomValidator Customvalidator12;
        protected RadioButton rdWinningAttributes4Yes;
        protected RadioButton rdWinningAttributes4No;
        protected Label lblWinningAttributes5;
        protected CustomValidator Customvalidator13;
        protected RadioButton rdWinningAttributes5Yes;
        protected RadioButton rdWinningAttributes5No;
        protected Label lblWinningAttributes6;
        protected CustomValidator Customvalidator14;
        protected RadioButton rdWinningAttributes6Yes;
        protected RadioButton rdWinningAttributes6No;
        protected Label lblWinningAttributes7;
        protected CustomValidator Customvalidator15;
        protected RadioButton rdWinningAttributes7Yes;
        protected RadioButton rdWinningAttributes7No;
        protected Label lblWinningAttributes8;
        protected CustomValidator Customvalidator16;
        protected RadioButton rdWinningAttributes8Yes;
        protected RadioButton rdWinningAttributes8No;
        protected Panel pnlWinningAttributes1;
        protected Panel pnlWinningAttributes2;
        protected Panel pnlWinningAttributes3;
        protected Panel pnlWinningAttributes4;
        protected Panel pnlWinningAttributes5;
        protected Panel pnlWinningAttributes6;
        protected Panel pnlWinningAttributes7;
        protected Panel pnlWinningAttributes8;
        protected Panel pnlMediaSource;
        protected HtmlSelect jobSource;
        protected HtmlInputText sourceName;
        protected CustomValidator CustomValidator_jobSource;
        protected CustomValidator CustomValidator_sourceName;
        protected Panel pnlContinue;
        protected RadioButton rdContinueYes;
        protected RadioButton rdContinueNo;
        protected CustomValidator cvContinue;

        /// <summary>
        /// Set on every Load from session and used by Save for the rows it inserts. Either is 0
        /// when session holds no usable id, and then no questionnaire is bound.
        /// </summary>
        int candidateSid, positionSid;
                
        /// <summary>
        /// Runs on first requests and postbacks alike. The questionnaire is rebuilt each time, so
        /// the "value" attributes are already in place when Save runs later in the same request.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            bool isShown = false;
            bool isKSCShown, isPosnFilterShown;
            ArrayList arrKSCShown = null;
            ArrayList arrPosnFilterShown = null;
            // The global "Lingo" resource is only passed through to AddCopy, presumably to pick
            // the language of the returned texts.
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

            // The candidate id comes from the candidate section of the shared session helper, and
            // the position id from GetPositionSid. Both must be positive before anything is
            // queried.
            candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
            positionSid = GetPositionSid();
            if (candidateSid > 0 && positionSid > 0)
            {
                // Fills both out flags and both lists. isKSCShown selects the key-criteria rows,
                // and isPosnFilterShown selects the winning-attribute rows. Either, both or
                // neither group may be bound while the outer flag is true.
                isShown = isQuestionnaireShown(candidateSid, positionSid, out isKSCShown, out isPosnFilterShown, ref arrKSCShown, ref arrPosnFilterShown, lingo);
                if (isShown)
                {
                    if (isKSCShown)
                    {
                        BindPage(arrKSCShown);
                    }
                    if (isPosnFilterShown)
                    {
                        BindPage2(arrPosnFilterShown);
                        // The outer winning-attributes panel is switched on here, while the
                        // individual rows are switched on inside BindPage2.
                        pnlWinningAttributes.Visible = true;
                    }
                    // The continue question appears whenever the questionnaire is shown at all,
                    // whichever groups were bound.
                    pnlContinue.Visible = true;
                }
            }

            // The media-source list is bound only on the first request. On postback the HtmlSelect
            // keeps its options through view state, and rebinding would reset the user's choice.
            if (!IsPostBack)
            {
                CandidateDAL cd = new CandidateDAL();
                DataSet dsMediaSource = cd.GetApplicantMediaSource_All();                
                jobSource.DataSource = dsMediaSource.Tables[0].DefaultView;
                // Option values are the Sid column, which Save later parses from jobSource.Value.
                // The visible text is the mediaSource column.
                jobSource.DataValueField = "Sid";
                jobSource.DataTextField ="mediaSource";
                jobSource.DataBind();

                // Clearing the local has no effect beyond dropping the reference before the method
                // ends.
                cd = null;
            }
        }

        /// <summary>
        /// Thin wrapper that opens an AddCopy, forwards every argument except candidateSid, and
        /// disposes it through the using block once the call returns. The candidate id is accepted
        /// but not passed on.
        /// </summary>
        public bool isQuestionnaireShown(int candidateSid, int positionSid, out bool isKSC, out bool isPosnFilter, ref ArrayList arrKSC, ref ArrayList arrPosnFilter, string lingo)
        {
            using (AddCopy accessCont = new AddCopy())
            {
                return accessCont.isQuestionnaireShown(positionSid, out isKSC, out isPosnFilter, ref arrKSC, ref arrPosnFilter, lingo);
            }
        }

        /// <summary>
        /// Looks first in the company section of the session helper, then falls back to a raw
        /// "POSITION_SID" session key. It returns 0 when neither is set, which makes Page_Load skip
        /// the questionnaire.
        /// </summary>
        int GetPositionSid()
        {
            object positionSid = null; 
            positionSid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
            if (positionSid != null)
                return Convert.ToInt32(positionSid);
            else if (Session["POSITION_SID"] != null)
                return Convert.ToInt32(Session["POSITION_SID"]);
            return 0;
        }


        /// <summary>
        /// Binds the key-criteria rows from the first element of the list only, so the list must
        /// hold at least one KeyCriteriaItems. Each criterion follows the same pattern: when its Is
        /// flag is set, the label gets the text and the panel is shown, and otherwise the panel is
        /// hidden. Setting Visible in both branches means a row never keeps state from a previous
        /// request.
        /// </summary>
        void BindPage(ArrayList arrAllKeyCriteriaItems)
        {
            KeyCriteriaItems keyCriteriaItems = (KeyCriteriaItems)arrAllKeyCriteriaItems[0];

            if(keyCriteriaItems.IsDegree)
            {
                lblDegree.Text = keyCriteriaItems.Degree;
                // The degree id rides on the Yes button so Save can store it without another
                // lookup. Attributes.Add replaces any earlier value under the same key.
                rdDegreeYes.Attributes.Add("value", keyCriteriaItems.DegreeSid.ToString());
                pnlDegree.Visible = true;
            }
            else
            {
                pnlDegree.Visible = false;
            }

            if(keyCriteriaItems.IsPrefMajor)
            {
                // No id is attached for the preferred major. Save stores the label text itself
                // when Yes is checked.
                lblPreferredMajor.Text = keyCriteriaItems.PrefMajor;
                pnlPreferredMajor.Visible = true;
            }
            else
            {
                pnlPreferredMajor.Visible = false;
            }

            if(keyCriteriaItems.IsProfCert)
            {
                lblProfessionalCertification.Text = keyCriteriaItems.ProfessionalCertifications;
                rdCertificationYes.Attributes.Add("value", keyCriteriaItems.ProfCertId.ToString());
                pnlCertification.Visible = true;
            }
            else
            {
                pnlCertification.Visible = false;
            }

            if (keyCriteriaItems.IsGeographicalCoverage1)
            {
                // The label shows the city name, while the Yes value carries
                // GeographicalCoverageId1, which is the id Save writes.
                lblLocation.Text = keyCriteriaItems.CityName;
                rdLocationYes.Attributes.Add("value", keyCriteriaItems.GeographicalCoverageId1.ToString());
                pnlLocation.Visible = true;
            }
            else
            {
                pnlLocation.Visible = false;
            }

            if(keyCriteriaItems.IsSalaryRange)
            {
                // No id is attached for salary. Save converts this label text to a number, so
                // SalaryRange must hold plain numeric text for the current culture when the
                // candidate picks No.
                lblSalary.Text = keyCriteriaItems.SalaryRange;
                pnlSalary.Visible = true;
            }
            else
            {
                pnlSalary.Visible = false;
            }

            // Tracks whether any of the three language rows is shown, so the surrounding language
            // panel appears only when at least one is visible.
            bool isReqd = false;
            if(keyCriteriaItems.IsLanguageSid0)
            {
                lblLanguage1.Text = keyCriteriaItems.Language0;
                pnlLanguage1.Visible = true;
                rdLanguage1Yes.Attributes.Add("value", keyCriteriaItems.LanguageSid0.ToString());
                isReqd = true;
            }
            else
            {
                pnlLanguage1.Visible = false;
            }

            if(keyCriteriaItems.IsLanguageSid1)
            {
                lblLanguage2.Text = keyCriteriaItems.Language1;
                pnlLanguage2.Visible = true;
                rdLanguage2Yes.Attributes.Add("value", keyCriteriaItems.LanguageSid1.ToString());
                isReqd = true;

            }
            else
            {
                pnlLanguage2.Visible = false;
            }

            if (keyCriteriaItems.IsLanguageSid2)
            {
                lblLanguage3.Text = keyCriteriaItems.Language2;
                pnlLanguage3.Visible = true;
                rdLanguage3Yes.Attributes.Add("value", keyCriteriaItems.LanguageSid2.ToString());
                isReqd = true;
            }
            else
            {
                pnlLanguage3.Visible = false;
            }

            if (isReqd)
            {
                pnlLanguage.Visible = true;
            }
            else
            {
                pnlLanguage.Visible = false;
            }
        }

        #region Questionnaire 2 and 3

        /// <summary>
        /// Maps list index i to the fixed row i + 1. Items past the eighth are ignored, and rows
        /// with no matching item keep their markup visibility. Each shown row stores the attribute
        /// sid on its Yes button and the required years on its No button, so Save can write either
        /// answer. An empty list shows no rows.
        /// </summary>
        void BindPage2(ArrayList arrWinningAttribKSC)
        {
            for(int i=0;i<arrWinningAttribKSC.Count;i++)
            {
                PositionWinningAttributesFiltersEntity winningAttribKSCQuestion = (PositionWinningAttributesFiltersEntity)arrWinningAttribKSC[i];
                if(i==0)
                {
                    pnlWinningAttributes1.Visible = true;
                    rdWinningAttributes1Yes.Attributes.Add("value",winningAttribKSCQuestion.WinningAttributesSid.ToString());
                    
                    if(winningAttribKSCQuestion.YearsOfExperience>0)
                    {
                       // Only the description is HTML-encoded, because Label.Text renders raw
                       // markup and the description is data; the bold tags and resource texts are
                       // meant to render. For example, description "SQL" with 3 years gives
                       // "<b>SQL?</b> " followed by the "withatleast" text, "3", and the
                       // "yearsExperience" text.
                       lblWinningAttributes1.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b> " + GetLocalResourceObject("withatleast.text").ToString() + winningAttribKSCQuestion.YearsOfExperience + GetLocalResourceObject("yearsExperience.text").ToString();
                       rdWinningAttributes1No.Attributes.Add("value",winningAttribKSCQuestion.YearsOfExperience.ToString());
                    }
                    else
                    {
                        // With no years requirement the label is just the bold question, and the
                        // No button stores "0" so Save still parses an integer.
                        lblWinningAttributes1.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b>";
                        rdWinningAttributes1No.Attributes.Add("value", "0");
                    }
                }
                else if(i==1)
                {
                    pnlWinningAttributes2.Visible = true;
                    rdWinningAttributes2Yes.Attributes.Add("value", winningAttribKSCQuestion.WinningAttributesSid.ToString());

                    if (winningAttribKSCQuestion.YearsOfExperience > 0)
                    {
                        lblWinningAttributes2.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b> " + GetLocalResourceObject("withatleast.text").ToString() + winningAttribKSCQuestion.YearsOfExperience + GetLocalResourceObject("yearsExperience.text").ToString();
                        rdWinningAttributes2No.Attributes.Add("value", winningAttribKSCQuestion.YearsOfExperience.ToString());
                    }
                    else
                    {
                        lblWinningAttributes2.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b>";
                        rdWinningAttributes2No.Attributes.Add("value", "0");
                    }
                }
                else if(i==2)
                {
                    pnlWinningAttributes3.Visible = true;
                    rdWinningAttributes3Yes.Attributes.Add("value", winningAttribKSCQuestion.WinningAttributesSid.ToString());

                    if (winningAttribKSCQuestion.YearsOfExperience > 0)
                    {
                        lblWinningAttributes3.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b> " + GetLocalResourceObject("withatleast.text").ToString() + winningAttribKSCQuestion.YearsOfExperience + GetLocalResourceObject("yearsExperience.text").ToString();
                        rdWinningAttributes3No.Attributes.Add("value", winningAttribKSCQuestion.YearsOfExperience.ToString());
                    }
                    else
                    {
                        lblWinningAttributes3.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b>";
                        rdWinningAttributes3No.Attributes.Add("value", "0");
                    }
                }
                else if(i==3)
                {
                    pnlWinningAttributes4.Visible = true;
                    rdWinningAttributes4Yes.Attributes.Add("value", winningAttribKSCQuestion.WinningAttributesSid.ToString());

                    if (winningAttribKSCQuestion.YearsOfExperience > 0)
                    {
                        lblWinningAttributes4.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b> " + GetLocalResourceObject("withatleast.text").ToString() + winningAttribKSCQuestion.YearsOfExperience + GetLocalResourceObject("yearsExperience.text").ToString();
                        rdWinningAttributes4No.Attributes.Add("value", winningAttribKSCQuestion.YearsOfExperience.ToString());
                    }
                    else
                    {
                        lblWinningAttributes4.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b>";
                        rdWinningAttributes4No.Attributes.Add("value", "0");
                    }
                }
                else if(i==4)
                {
                    pnlWinningAttributes5.Visible = true;
                    rdWinningAttributes5Yes.Attributes.Add("value", winningAttribKSCQuestion.WinningAttributesSid.ToString());

                    if (winningAttribKSCQuestion.YearsOfExperience > 0)
                    {
                        lblWinningAttributes5.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b> " + GetLocalResourceObject("withatleast.text").ToString() + winningAttribKSCQuestion.YearsOfExperience + GetLocalResourceObject("yearsExperience.text").ToString();
                        rdWinningAttributes5No.Attributes.Add("value", winningAttribKSCQuestion.YearsOfExperience.ToString());
                    }
                    else
                    {
                        lblWinningAttributes5.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b>";
                        rdWinningAttributes5No.Attributes.Add("value", "0");
                    }
                }
                else if(i==5)
                {
                    pnlWinningAttributes6.Visible = true;
                    rdWinningAttributes6Yes.Attributes.Add("value", winningAttribKSCQuestion.WinningAttributesSid.ToString());

                    if (winningAttribKSCQuestion.YearsOfExperience > 0)
                    {
                        lblWinningAttributes6.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b> " + GetLocalResourceObject("withatleast.text").ToString() + winningAttribKSCQuestion.YearsOfExperience + GetLocalResourceObject("yearsExperience.text").ToString();
                        rdWinningAttributes6No.Attributes.Add("value", winningAttribKSCQuestion.YearsOfExperience.ToString());
                    }
                    else
                    {
                        lblWinningAttributes6.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b>";
                        rdWinningAttributes6No.Attributes.Add("value", "0");
                    }
                }
                else if(i==6)
                {
                    pnlWinningAttributes7.Visible = true;
                    rdWinningAttributes7Yes.Attributes.Add("value", winningAttribKSCQuestion.WinningAttributesSid.ToString());

                    if (winningAttribKSCQuestion.YearsOfExperience > 0)
                    {
                        lblWinningAttributes7.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b> " + GetLocalResourceObject("withatleast.text").ToString() + winningAttribKSCQuestion.YearsOfExperience + GetLocalResourceObject("yearsExperience.text").ToString();
                        rdWinningAttributes7No.Attributes.Add("value", winningAttribKSCQuestion.YearsOfExperience.ToString());
                    }
                    else
                    {
                        lblWinningAttributes7.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b>";
                        rdWinningAttributes7No.Attributes.Add("value", "0");
                    }
                }
                else if(i==7)
                {
                    pnlWinningAttributes8.Visible = true;
                    rdWinningAttributes8Yes.Attributes.Add("value", winningAttribKSCQuestion.WinningAttributesSid .ToString());

                    if (winningAttribKSCQuestion.YearsOfExperience > 0)
                    {
                        lblWinningAttributes8.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b> " + GetLocalResourceObject("withatleast.text").ToString() + winningAttribKSCQuestion.YearsOfExperience + GetLocalResourceObject("yearsExperience.text").ToString();
                        rdWinningAttributes8No.Attributes.Add("value", winningAttribKSCQuestion.YearsOfExperience.ToString());
                    }
                    else
                    {
                        lblWinningAttributes8.Text = "<b>" + HttpUtility.HtmlEncode(winningAttribKSCQuestion.Description) + "?</b>";
                        rdWinningAttributes8No.Attributes.Add("value", "0");
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Must be called after this control's Load in the same request, since it depends on the
        /// ids and "value" attributes set there. Key-criteria answers are gathered into one
        /// KeyCriteriaQuestionAnswer and inserted only if at least one criterion was answered. Each
        /// winning-attribute row is inserted separately.
        /// </summary>
        public void Save()
        {
            bool isSaveKSCAnswer = false;
            KeyCriteriaQuestionAnswer keyCriteriaQuestionAnswer = new KeyCriteriaQuestionAnswer();
            keyCriteriaQuestionAnswer.CandidateSid = candidateSid;
            keyCriteriaQuestionAnswer.PositionSid = positionSid;
            if(rdLocationYes.Checked)
            {
                // Location, degree, certification and languages store the id from the Yes button's
                // "value" attribute. A hidden row's button is not checked, so its missing
                // attribute is never parsed.
                keyCriteriaQuestionAnswer.GeographicalCoverageId1 = Convert.ToInt32(rdLocationYes.Attributes["value"]);
                isSaveKSCAnswer = true;
            }

            if(rdPreferredMajorYes.Checked)
            {
                // The preferred major is saved as the label text, trimmed, instead of an id.
                keyCriteriaQuestionAnswer.PrefMajor = lblPreferredMajor.Text.Trim();
                isSaveKSCAnswer = true;
            }

            // Unlike the other criteria, salary is recorded when No is checked. The value saved is
            // the job's salary taken from the label text.
            if(rdSalaryNo.Checked)
            {
                keyCriteriaQuestionAnswer.SalaryRangeId = Convert.ToDouble(lblSalary.Text.Trim().ToString());
                isSaveKSCAnswer = true;
            }

            if(rdDegreeYes.Checked)
            {
                keyCriteriaQuestionAnswer.DegreeSid = Convert.ToInt32(rdDegreeYes.Attributes["value"]);
                isSaveKSCAnswer = true;
            }

            if(rdCertificationYes.Checked)
            {
                keyCriteriaQuestionAnswer.ProfCertId = Convert.ToInt32(rdCertificationYes.Attributes["value"]);
                isSaveKSCAnswer = true;
            }

            if(rdLanguage1Yes.Checked)
            {
                keyCriteriaQuestionAnswer.LanguageSid0 = Convert.ToInt32(rdLanguage1Yes.Attributes["value"]);
                isSaveKSCAnswer = true;
            }

            // Language answers are packed into the lowest free slot, with a slot counting as free
            // when it is not above zero. For example, if only languages 2 and 3 are checked,
            // language 2's id goes to LanguageSid0 and language 3's id goes to LanguageSid1.
            if(rdLanguage2Yes.Checked)
            {
                if (keyCriteriaQuestionAnswer.LanguageSid0 > 0)
                    keyCriteriaQuestionAnswer.LanguageSid1 = Convert.ToInt32(rdLanguage2Yes.Attributes["value"]);
                else
                    keyCriteriaQuestionAnswer.LanguageSid0 = Convert.ToInt32(rdLanguage2Yes.Attributes["value"]);
                isSaveKSCAnswer = true;
            }

            if(rdLanguage3Yes.Checked)
            {
                if (keyCriteriaQuestionAnswer.LanguageSid1 > 0)
                    keyCriteriaQuestionAnswer.LanguageSid2 = Convert.ToInt32(rdLanguage3Yes.Attributes["value"]);
                else if (keyCriteriaQuestionAnswer.LanguageSid0 > 0)
                    keyCriteriaQuestionAnswer.LanguageSid1 = Convert.ToInt32(rdLanguage3Yes.Attributes["value"]);
                else
                    keyCriteriaQuestionAnswer.LanguageSid0 = Convert.ToInt32(rdLanguage3Yes.Attributes["value"]);
                isSaveKSCAnswer = true;
            }

            if (isSaveKSCAnswer)
            {
                // A single insert covers all key-criteria answers for this candidate and position.
                // Nothing is written when no criterion qualifies.
                CompanyDBUtil.InsertKeyCriteriaAnswers(keyCriteriaQuestionAnswer);
            }

            // Reused across the eight identical row blocks below. Each block runs only when either
            // button in its row is checked, so unanswered or hidden rows write nothing.
            int attributeSid, yearsOfExp;
            bool answer;
            if (rdWinningAttributes1Yes.Checked || rdWinningAttributes1No.Checked)
            {
                // The attribute sid and the years are read from both buttons regardless of which
                // one is checked. The years from BindPage2 are sent even on a Yes answer, with "0"
                // when no minimum was set.
                attributeSid = Convert.ToInt32(rdWinningAttributes1Yes.Attributes["value"]);
                yearsOfExp = Convert.ToInt32(rdWinningAttributes1No.Attributes["value"]);

                if (rdWinningAttributes1Yes.Checked)
                {
                    answer = true;
                }
                else
                {
                    answer = false;
                }

                // The candidate and position ids come from the fields set during Load. Each
                // answered row is a separate insert.
                PositionFiltersDBUtil.InsertCandidateWinningAttributesKSCAnswers(candidateSid, positionSid, attributeSid, yearsOfExp, answer);
            }

            if (rdWinningAttributes2Yes.Checked || rdWinningAttributes2No.Checked)
            {
                attributeSid = Convert.ToInt32(rdWinningAttributes2Yes.Attributes["value"]);
                yearsOfExp = Convert.ToInt32(rdWinningAttributes2No.Attributes["value"]);

                if (rdWinningAttributes2Yes.Checked)
                {
                    answer = true;
                }
                else
                {
                    answer = false;
                }

                PositionFiltersDBUtil.InsertCandidateWinningAttributesKSCAnswers(candidateSid, positionSid, attributeSid, yearsOfExp, answer);
            }

            if (rdWinningAttributes3Yes.Checked || rdWinningAttributes3No.Checked)
            {
                attributeSid = Convert.ToInt32(rdWinningAttributes3Yes.Attributes["value"]);
                yearsOfExp = Convert.ToInt32(rdWinningAttributes3No.Attributes["value"]);

                if (rdWinningAttributes3Yes.Checked)
                {
                    answer = true;
                }
                else
                {
                    answer = false;
                }

                PositionFiltersDBUtil.InsertCandidateWinningAttributesKSCAnswers(candidateSid, positionSid, attributeSid, yearsOfExp, answer);
            }

            if (rdWinningAttributes4Yes.Checked || rdWinningAttributes4No.Checked)
            {
                attributeSid = Convert.ToInt32(rdWinningAttributes4Yes.Attributes["value"]);
                yearsOfExp = Convert.ToInt32(rdWinningAttributes4No.Attributes["value"]);

                if (rdWinningAttributes4Yes.Checked)
                {
                    answer = true;
                }
                else
                {
                    answer = false;
                }

                PositionFiltersDBUtil.InsertCandidateWinningAttributesKSCAnswers(candidateSid, positionSid, attributeSid, yearsOfExp, answer);
            }

            if (rdWinningAttributes5Yes.Checked || rdWinningAttributes5No.Checked)
            {
                attributeSid = Convert.ToInt32(rdWinningAttributes5Yes.Attributes["value"]);
                yearsOfExp = Convert.ToInt32(rdWinningAttributes5No.Attributes["value"]);

                if (rdWinningAttributes5Yes.Checked)
                {
                    answer = true;
                }
                else
                {
                    answer = false;
                }

                PositionFiltersDBUtil.InsertCandidateWinningAttributesKSCAnswers(candidateSid, positionSid, attributeSid, yearsOfExp, answer);
            }

            if (rdWinningAttributes6Yes.Checked || rdWinningAttributes6No.Checked)
            {
                attributeSid = Convert.ToInt32(rdWinningAttributes6Yes.Attributes["value"]);
                yearsOfExp = Convert.ToInt32(rdWinningAttributes6No.Attributes["value"]);

                if (rdWinningAttributes6Yes.Checked)
                {
                    answer = true;
                }
                else
                {
                    answer = false;
                }

                PositionFiltersDBUtil.InsertCandidateWinningAttributesKSCAnswers(candidateSid, positionSid, attributeSid, yearsOfExp, answer);
            }

            if (rdWinningAttributes7Yes.Checked || rdWinningAttributes7No.Checked)
            {
                attributeSid = Convert.ToInt32(rdWinningAttributes7Yes.Attributes["value"]);
                yearsOfExp = Convert.ToInt32(rdWinningAttributes7No.Attributes["value"]);

                if (rdWinningAttributes7Yes.Checked)
                {
                    answer = true;
                }
                else
                {
                    answer = false;
                }

                PositionFiltersDBUtil.InsertCandidateWinningAttributesKSCAnswers(candidateSid, positionSid, attributeSid, yearsOfExp, answer);
            }

            if (rdWinningAttributes8Yes.Checked || rdWinningAttributes8No.Checked)
            {
                attributeSid = Convert.ToInt32(rdWinningAttributes8Yes.Attributes["value"]);
                yearsOfExp = Convert.ToInt32(rdWinningAttributes8No.Attributes["value"]);

                if (rdWinningAttributes8Yes.Checked)
                {
                    answer = true;
                }
                else
                {
                    answer = false;
                }

                PositionFiltersDBUtil.InsertCandidateWinningAttributesKSCAnswers(candidateSid, positionSid, attributeSid, yearsOfExp, answer);
            }

            // jobSource.Value is the selected option's value, which is a Sid bound in Page_Load.
            // int.Parse throws if it is not an integer. The source name is read from the free-text
            // input and trimmed.
            int mediaSourceSid = int.Parse(jobSource.Value);
            string mediaName = sourceName.Value.Trim();
        }

        /// <summary>
        /// Subscribes Page_Load before the base initialization runs, so the handler is in place
        /// when the Load event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// The only event wiring in this class. Removing it would stop Page_Load, and with it all
        /// binding and id setup, from running through this code.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);
        }

    }
}
