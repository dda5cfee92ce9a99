/*
 * Handles the job-application step of a web request: it reads the position id and option from the
 * query string, decides whether a qualification questionnaire applies, and records applications.
 * RedirectToJobPosition marks the position Active. For a candidate id above zero it inserts an
 * applicant row only when none exists and queues a confirmation email through Email. When the
 * candidate id is exactly 0 it redirects to the resume upload page. Every method reads
 * HttpContext.Current, so it must run inside a request. Each method reports exceptions to
 * ErrorHandler and returns a default value instead of throwing.
 */
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.SessionState;



namespace BrilaBex.CommonClasses
{
    /// <summary>
    /// Holds no state between calls, so one instance can serve several calls in any order; Dispose
    /// is empty, which makes a using block around it harmless.
    /// </summary>
    public class AddCopy : IDisposable
    {
        //Constants for Query String
        public const string QRYSTRING_JOBSID = "positionSid";
        public const string QRYSTRING_OPTION = "option";
        /// <summary>
        /// GetPositionSid falls back to this key when positionSid is absent, and GetLinkUrlAbsolute
        /// writes the position id under this same key.
        /// </summary>
        public const string QRYSTRING_JOBID  = "ID"; //for redirecting to login form

        /// <summary>
        /// Returned by GetQueryOptionType; eNone covers both a missing option and any text other
        /// than candidate or company.
        /// </summary>
        public enum QryOptionType
        {
            eNone = 0, //no option selection
            eCandidate = 1,//view candidate
            eCompany = 2//view company
        }

        public AddCopy()
        {
        }

        /// <summary>
        /// Redirect the apply job OR candidate login to the appropriate form
        /// </summary>
        /// <param name="candidateSid"></param>
        /// <param name="positionSid"></param>
        public int RedirectToJobPosition(int candidateSid, int positionSid, string lingo)
        {
            // Result codes: 0 when the steps finish (whether or not a redirect is issued), 1 when
            // an application already exists, -1 when any step throws.
            int rc = 0;

            Position objPositionDetails = null;
            Applicants objApplicant = null;
            Applicants retApplicant = null;
            ArrayList results = null;
            HttpSessionState sessionState = null;
            HttpResponse response = null;
            string strTempUrl = "";

            try
            {
                //Get Session and Response Objects
                sessionState = HttpContext.Current.Session;
                response = HttpContext.Current.Response;

                // If the lookup returns null, setting Status throws, and the catch below turns
                // that into -1 before anything is written.
                objPositionDetails = GeneralUtil.GetPositionDetailsFromPositionSid(positionSid, lingo);

                // The position is saved as Active on every call, before the candidate check.
                // Anonymous visits and duplicate applications therefore also rewrite it.
                objPositionDetails.Status = "Active";
                CompanyDBUtil.updatePosition(objPositionDetails, lingo);

                //Since user had logged in, continue registration/apply job
                if (candidateSid > 0)
                {
                    //(1) - Save as Applicants
                    objApplicant = new Applicants();
                    objApplicant.CandidateSid = candidateSid;
                    objApplicant.JobPositionSid = positionSid;
                    objApplicant.DateApplied = System.DateTime.Now.Date;
                  
                    //Determine if the candidate had been applied to the job position  
                    results = CompanyDBUtil.retrieveApplicants(positionSid, candidateSid, lingo);
                    // Only a null list counts as "not applied yet"; any non-null list, even an
                    // empty one, makes the method return 1 without inserting.
                    if (null == results)
                    {
                        retApplicant = CompanyDBUtil.insertApplicants(objApplicant);

                        //Send Confirmation Email
                        string candidateEmailAddress = CandidateDBUtil.GetCandidateEmailAddress(candidateSid);
                        // With no email address the application stays inserted and only the mail
                        // is skipped.
                        if (candidateEmailAddress.Length > 0)
                        {
                            string confirmationEmail = CompanyDBUtil.retrieveConfirmationEmail(objPositionDetails.CompanySid);
                            confirmationEmail = confirmationEmail.Replace("\r\n", "<br>");
                            // An empty company confirmation text falls back to a stored template
                            // picked by the candidate's mail language; otherwise the company text
                            // is sent with a fixed subject. Because the line breaks were already
                            // turned into br tags, only a truly empty text takes this path.
                            if (confirmationEmail == "")
                            {
                                string lingo1 = string.Empty;
                                using (SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
                                {
                                    string sql = "SELECT mailLanguage FROM Candidate  WHERE emailAddress=@emailAddress";
                                    // The candidate's mail language is looked up by email address
                                    // with a parameterized query, and only the first matching row
                                    // is read. With no row, lingo1 stays empty, which selects the
                                    // default template.
                                    DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.Text, sql, new SqlParameter("@emailAddress", candidateEmailAddress));
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        lingo1 = ds.Tables[0].Rows[0]["mailLanguage"].ToString();
                                    }
                                }
                                MailMessages mm = null;
                                // Only the exact text zh-CN selects the Chinese template and login
                                // language; any other value, including zh or zh-cn, gets the
                                // default.
                                if (lingo1 == "zh-CN")
                                {
                                    mm = (MailMessages)Global.MailMessages["Confirmation Mail_zh_CN"];
                                }
                                else
                                {
                                    mm = (MailMessages)Global.MailMessages["Confirmation Mail"];
                                }
                                // If the chosen template key is not present in
                                // Global.MailMessages, no confirmation is sent and the method
                                // still returns 0.
                                if (mm != null)
                                {
                                    // The login path always sits under the en folder; the language
                                    // travels separately as the Lingo query value, which is either
                                    // zh-CN or en-US.
                                    string loginurl = ConfigurationManager.AppSettings["SiteURL"].ToString() + "/en/UI/candidate/CandidateLoginForm.aspx";
                                    if (lingo1 == "zh-CN")
                                    {
                                        loginurl = loginurl + "?Lingo=zh-CN";
                                    }
                                    else
                                    {
                                        loginurl = loginurl + "?Lingo=en-US";
                                    }
                                    confirmationEmail = GeneralUtil.CreateConfirmationEmail(mm.MailMessage, objPositionDetails.CompanyName, objPositionDetails.positionName, loginurl);
                                    string subject = GeneralUtil.CreateSubjectString(mm.MailSubject, objPositionDetails);
                                    // Sending is queued on the thread pool, so SMTP failures never
                                    // reach this method's catch and do not change rc.
                                    Email.SendHtmlMail(candidateEmailAddress, subject, confirmationEmail);
                                }
                                
                            }
                            else
                                Email.SendHtmlMail(candidateEmailAddress, "Confirmation of Application",confirmationEmail);
                        }
                    }
                    else
                    {
                        // Returning here skips both the email and the questionnaire URL, so a
                        // repeat application sends nothing.
                        return 1;
                    }

                    

                    //Redirect to Questionnaire Form
                    if (positionSid > 0)
                    {
                        strTempUrl = string.Format("{0}?positionName={1}&destination={2}"
                       , "~/UI/candidate/QualificationQuestionnaire.aspx"
                       , objPositionDetails.positionName
                       , "~/UI/Candidate/SearchJob/ApplicationConfirmation.aspx");
                    }
                }
                else if (positionSid > 0)
                {
                    //Redirect to Resume Upload Page
                    strTempUrl = string.Format("{0}?positionSid={1}", "~/UI/candidate/CandidateResumeUpload.aspx", positionSid);
                }

                // The redirect happens only when candidateSid is exactly 0. Passing false keeps
                // the response running, so the method still returns 0. If positionSid was not
                // positive, strTempUrl is still empty here.
                if (candidateSid == 0)
                    response.Redirect(strTempUrl, false);
            }
            catch (Exception e)
            {
                // Steps finished before the exception, such as the status update or the applicant
                // insert, are not undone.
                rc = -1;
                ErrorHandler.HandleError(e);
            }

            return rc;
        }

        /// <summary>
        ///  checks if questionnaire form to be displayed or not based on if keyCriteria and/or posnFilter exists
        /// </summary>
        /// <param name="positionSid"></param>
        /// <param name="isKSC"></param>
        /// <param name="isPosnFilter"></param>
        /// <returns></returns>
        public bool isQuestionnaireShown(int positionSid, out bool isKSC, out bool isPosnFilter
        , ref ArrayList arrKSC
        , ref ArrayList arrPosnFilter
        , string lingo
        )
        {
            // Returns true when key criteria or position filters exist. When positionSid is
            // positive, both ref lists are replaced with the lists fetched for that position, so
            // the caller can reuse them. When positionSid is 0 or less, the lists are left as
            // passed and the result is false.
            bool rc = false;
            isKSC = false;
            isPosnFilter = false;
            int count = 0;

            // Ten slots, of which only the first eight are filled below; the last two stay false
            // and never set isKSC.
            bool[] arrKSCItem = new bool[] { false, false, false, false, false, false, false, false, false, false };

            try
            {
                if (positionSid > 0)
                {
                    arrKSC = CompanyDBUtil.RetrieveAllKeyCriteriaItems(0, positionSid, lingo);
                    arrPosnFilter = PositionFiltersDBUtil.RetrievePositionWinningAttributesFilters(positionSid, lingo);

                    if (arrKSC != null && arrKSC.Count > 0)
                    {
                        // Only the first key-criteria item is examined. Its eight flags are copied
                        // in order, and count advances from 0 to 8.
                        KeyCriteriaItems keyCriteria = (KeyCriteriaItems)arrKSC[0];
                        arrKSCItem[count] = keyCriteria.IsDegree; count = count + 1;
                        arrKSCItem[count] = keyCriteria.IsPrefMajor; count = count + 1;
                        arrKSCItem[count] = keyCriteria.IsProfCert; count = count + 1;
                        arrKSCItem[count] = keyCriteria.IsGeographicalCoverage1; count = count + 1;
                        arrKSCItem[count] = keyCriteria.IsSalaryRange; count = count + 1;
                        arrKSCItem[count] = keyCriteria.IsLanguageSid0; count = count + 1;
                        arrKSCItem[count] = keyCriteria.IsLanguageSid1; count = count + 1;
                        arrKSCItem[count] = keyCriteria.IsLanguageSid2; count = count + 1;

                    }

                    count = 0;
                    // count is reset and reused as the scan index. The first true flag sets isKSC
                    // and ends the scan.
                    for (; count < arrKSCItem.Length; count++)
                    {
                        if (arrKSCItem[count] == true)
                        {
                            isKSC = true;
                            break;
                        }
                    }

                    if (arrPosnFilter != null && arrPosnFilter.Count > 0)
                    {
                        count = 0;
                        for (; count < arrPosnFilter.Count; count++)
                        {
                            PositionWinningAttributesFiltersEntity posnFilterEntity = (PositionWinningAttributesFiltersEntity)arrPosnFilter[count];
                            // A filter counts when it has a non-empty description or a positive
                            // years of experience. For example, a description of "" with 3 years
                            // sets isPosnFilter.
                            if (posnFilterEntity.Description.Length > 0 || posnFilterEntity.YearsOfExperience > 0)
                            {
                                isPosnFilter = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // After an exception, whatever flags were set before it still decide the return
                // value.
                ErrorHandler.HandleError(e);
            }

            if (isKSC || isPosnFilter)
                rc = true;

            return rc;
        }

        /// <summary>
        /// Gets the position sid from query string.
        /// Returns 0 if failed.
        /// </summary>
        /// <returns></returns>
        public int GetPositionSid()
        {
            // Stays 0 when neither key is present, when the value is not numeric, or when an
            // exception occurs.
            int positionSid = 0;

            HttpRequest request = null;
            string qryString = string.Empty;

            try
            {
                request = HttpContext.Current.Request;

                // positionSid takes precedence over ID. For example, with positionSid=abc and
                // ID=5, the first key is read, "abc" fails the numeric check, and the result is 0
                // without ID being consulted.
                if (null != request.QueryString[QRYSTRING_JOBSID])
                {
                    qryString = request.QueryString[QRYSTRING_JOBSID].ToString();
                }
                else if (null != request.QueryString[QRYSTRING_JOBID])
                {
                    qryString = request.QueryString[QRYSTRING_JOBID].ToString();
                }

                // If IsNumeric accepts a value outside the int range, Convert.ToInt32 throws, the
                // catch logs it, and 0 is returned.
                if (qryString.Length > 0 && GeneralUtil.IsNumeric(qryString))
                    positionSid = Convert.ToInt32(qryString);
            }
            catch (Exception e)
            {
                ErrorHandler.HandleError(e);
            }

            return positionSid;
        }

        /// <summary>
        /// Gets the option to retrieve candidate record or company info
        /// </summary>
        /// <returns></returns>
        public QryOptionType GetQueryOptionType()
        {
            QryOptionType qryOptionType = QryOptionType.eNone;

            HttpRequest request = null;
            string qryString = "";

            try
            {
                request = HttpContext.Current.Request;

                if (null != request.QueryString[QRYSTRING_OPTION])
                {
                    qryString = request.QueryString[QRYSTRING_OPTION];
                    // The comparison is case-insensitive through ToLower. For example, Candidate
                    // or CANDIDATE both give eCandidate.
                    if (qryString.Length > 0)
                    {
                        if (qryString.ToLower() == "candidate")
                            qryOptionType = QryOptionType.eCandidate;
                        if (qryString.ToLower() == "company")
                            qryOptionType = QryOptionType.eCompany;
                    }
                }
            }
            catch (Exception e)
            {
                ErrorHandler.HandleError(e);
            }

            return qryOptionType;
        }

        /// <summary>
        /// The tilde is replaced with the application path. For example, an ApplicationPath of /app
        /// gives /app/NoRTP.aspx, and the result is SiteURL followed by /app/NoRTP.aspx?ID=42 for
        /// position 42. On an exception the result is an empty string.
        /// </summary>
        public string GetLinkUrlAbsolute(int positionSid, int jobmatrixSid)
        {
            string linkUrlAbsolute = "";
            string linkUrlRelative = "";
            HttpRequest request = null;

            try
            {
                request = HttpContext.Current.Request;
                linkUrlRelative = "~/NoRTP.aspx";
                linkUrlRelative = linkUrlRelative.Replace("~", request.ApplicationPath);

                linkUrlAbsolute = string.Format("{0}{1}?ID={2}"
                    , ConfigurationManager.AppSettings["SiteURL"]
                    , linkUrlRelative
                    , positionSid);
            }
            catch (Exception e)
            {
                ErrorHandler.HandleError(e);
            }

            return linkUrlAbsolute;
        }

        #region "IDisposable Members"

        /// <summary>
        /// There are no resources to release.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion
    }
}
