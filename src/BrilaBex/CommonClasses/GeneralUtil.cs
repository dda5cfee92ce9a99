/*
 * Static helpers for the web UI. They build HTML and JavaScript snippets as strings for pages to
 * write out, and they fill dollar-delimited tokens in email and subject templates with position,
 * candidate and fee values. They also decide what each open-position grid row shows, record a
 * login in the application cache and issue a forms-authentication cookie, and answer small checks:
 * digit-only strings, help-text lookup, browser support and a keyword-to-number mapping. No
 * mutable state is shared between methods. They read the constants declared at the top and take
 * everything else from their arguments, the database helpers and the global help collection. The
 * template methods chain Replace calls, so each step works on the text the previous one produced.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;

using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.Caching;
using System.Web.UI;
using System.Web.SessionState;
using System.Text;
using System.Web.Mail;

using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// Every member is static and none touches control state, so callers use GeneralUtil.Method
	/// directly and never need an instance, even though the class derives from UserControl.
	/// </summary>
	public class GeneralUtil : System.Web.UI.UserControl
	{
		/// <summary>
		/// Template tokens. The Create*Email and CreateSubjectString methods search for these exact
		/// strings with the case-sensitive String.Replace, so changing a value here means every
		/// stored template must use the new spelling.
		/// </summary>
		public const string LOGIN_SITE			= "$loginSite$";
		public const string REWARDS_BALANCE_PAGE= "$rewardsBalancePage$";

		public const string COMPANY_NAME = "$companyName$";
		public const string POSITION_NAME = "$JobSpecTitle$";
		public const string POSITION_LINK = "$positionLink$";
        /// <summary>
        /// The token text is fixed, but the number that replaces it is whatever the caller passes
        /// as expirationHrs to CreateInvitationEmail.
        /// </summary>
        public const string EXPIRATION_HOURS	= "$expiration48hours$";
		public const string APPLICATION_DATE	= "$ApplicationDate$";
		public const string POSITION_ID      = "$JobSpecID$";
		public const string ACTIVATION_DATE     = "$activationDate$";
		public const string COMPANY_ID			= "$companyID$";
		public const string COMPANY_USER		= "$companyusername$";
		public const string COMPANY_USERID		= "$companyuserID$"; 		
		public const string SALARY				= "$salary$";
		public const string COMPENSATION_FORM_SALARY = "$CompensationFormSalary$";
		public const string PLACEMENT_FEE		= "$placementFee$";
		public const string ACTIVATION_CHARGE	= "$activationCharge$";
		public const string CURRENCY_NAME		= "$CurrencyName$";
		public const string HIRE_DATE		    = "$hiringDate$";
		public const string CANDIDATE_START_DATE = "$candidateStartDate$";
		public const string CANDIDATE_SALARY	= "$candidateSalary$";
		public const string CLOSE_CHARGE		= "$closeCharge$";
		public const string RETENTION_DATE		= "$retentionDate$";
		public const string RETENTION_CHARGE	= "$retentionCharge$";
		public const string USERNAME		    = "$userName$";
		public const string PASSWORD		    = "$password$";
		public const string CANDIDATE_NAME		= "$candidateName$";
		/// <summary>
		/// Not a token: this is the text that replaces CURRENCY_NAME in the fee emails when
		/// position benefits are present.
		/// </summary>
		public const string CURRENT_CURRENCY	= "$US";

		//Routine globals:
		private const string root				= "/en";
		/// <summary>
		/// Grid cell convention used by GetGridCellValues: HYPHEN always comes with an empty URL
		/// and means no link, while VIEW comes with an app-relative URL and is rendered as a link.
		/// </summary>
		public const string HYPHEN				= "--";
		public const string VIEW				= "View";
		public const string RETAINED			= "Retained";
		public const string NOT_RETAINED		= "Not Retained";
		public const int IS_RETENED				= 1;
		public const int IS_NOTRETENED			= 2;
		public const int NO_ACTION_RETENED		= 0;
		/// <summary>
		/// Its value is "Active", and GetGridCellValues uses it as the case label for that status;
		/// the literal "Selecting" is a separate case with different behaviour.
		/// </summary>
		public const string STATUS_SELECTING	= "Active";

		public const int UNIQUEKEY_VIOLATION_EX = 2627;
		public const int CDO_MESSAGE_EX = unchecked((int)0x80004005);
		/// <summary>
		/// Compared with Position.SearchAttempts in the hired and retained emails. On an exact
		/// match, the close charge text gets the suffix "[R]".
		/// </summary>
		public const Int16 SEARCH_ATTEMPTS = 2;
	    public const int CLOSE_CHRGE_ZERO = 0;
	    public const int RETENTION_CHARGE_ZERO = 0;


		#region CreateHTMLLocalHost
		/// <summary>
		/// Returns null for null input. Only CRLF pairs become &lt;br&gt;, so a lone \n or \r stays
		/// in the text. Example: "a\r\nb" becomes "a&lt;br&gt;b".
		/// </summary>
		public static string ConvertPlainTextToHTML(string plain)
		{
			string HTMLText = null;

			if (plain != null)
			{
				HTMLText = plain.Replace("\r\n", "<br>");
			}
				return HTMLText;			
		}
		#endregion 

		#region Javascript createOpenWindowJavascript
		/// <summary>
		/// Returns a script block that defines openWindow. The function builds a feature string
		/// from its arguments and opens url in a window named windowName, then returns false so
		/// that an onclick returning it cancels the default navigation. Example:
		/// openWindow(u,400,600,10,20,'yes','no','no') uses
		/// height=400,width=600,left=10,top=20,resizable=no,scrollbars=yes,menubar=no, because
		/// isScroll comes before isResizable in the arguments but after it in the features.
		/// </summary>
		public static string createOpenWindowJavascriptWithMenuBar(string windowName)
		{
			string functionName = "<script language=javascript> function openWindow(url,height, width, left, top, isScroll, isResizable,isMenuBar) {";
			functionName  = functionName + " var sFeatures = \"height=\"+ height + \",width=\"+ width + \",left=\"+ left +\",top=\"+ top +\",resizable=\"+ isResizable +\",scrollbars=\"+ isScroll +\",menubar=\"+isMenuBar;";
			// windowName is written between single quotes exactly as given, so it must not contain
			// a quote character.
			functionName  = functionName + "window.open(url,'" + windowName + "',sFeatures);";
			functionName  = functionName +"return false;}</script>";

			return functionName;
		}

		/// <summary>
		/// Same script as createOpenWindowJavascriptWithMenuBar, except the function is named
		/// openWindow2. Both can then sit on one page without the later declaration replacing the
		/// earlier one.
		/// </summary>
		public static string createOpenWindowJavascriptWithMenuBar2(string windowName)
		{
			string functionName = "<script language=javascript> function openWindow2(url,height, width, left, top, isScroll, isResizable,isMenuBar) {";
			functionName  = functionName + " var sFeatures = \"height=\"+ height + \",width=\"+ width + \",left=\"+ left +\",top=\"+ top +\",resizable=\"+ isResizable +\",scrollbars=\"+ isScroll +\",menubar=\"+isMenuBar;";
			functionName  = functionName + "window.open(url,'" + windowName + "',sFeatures);";
			functionName  = functionName +"return false;}</script>";

			return functionName;
		}

		/// <summary>
		/// Same script again, with the function named openWindowForShortList so it can coexist with
		/// the other window openers on a page.
		/// </summary>
		public static string createOpenWindowJavascriptForShortList(string windowName)
		{
			string functionName = "<script language=javascript> function openWindowForShortList(url,height, width, left, top, isScroll, isResizable,isMenuBar) {";
			functionName  = functionName + " var sFeatures = \"height=\"+ height + \",width=\"+ width + \",left=\"+ left +\",top=\"+ top +\",resizable=\"+ isResizable +\",scrollbars=\"+ isScroll +\",menubar=\"+isMenuBar;";
			functionName  = functionName + "window.open(url,'" + windowName + "',sFeatures);";
			functionName  = functionName +"return false;}</script>";

			return functionName;
		}

		/// <summary>
		/// Defines openWindow without the menubar argument. It has the same name as the function
		/// from createOpenWindowJavascriptWithMenuBar, so if both blocks are on one page, the one
		/// declared later is the one called.
		/// </summary>
		public static string createOpenWindowJavascript(string windowName)
		{
			string functionName = "<script language=javascript> function openWindow(url,height, width, left, top, isScroll, isResizable) {";
			functionName  = functionName + " var sFeatures = \"height=\"+ height + \",width=\"+ width + \",left=\"+ left +\",top=\"+ top +\",resizable=\"+ isResizable +\",scrollbars=\"+isScroll;";
			functionName  = functionName + "window.open(url,'" + windowName + "',sFeatures);";
			functionName  = functionName +"return false;}</script>";

			return functionName;
		}

		/// <summary>
		/// Despite its name, this still passes a feature string. It adds location and toolbar flags
		/// after the scroll and resize arguments, in the order (isScroll, isResizable, isLocation,
		/// isToolBar).
		/// </summary>
		public static string createOpenWindowJavascriptWithoutFeatures(string windowName)
		{
			string functionName = "<script language=javascript> function openWindowWithoutFeatures(url,height, width, left, top , isScroll, isResizable , isLocation  , isToolBar) {";
			functionName  = functionName + " var sFeatures = \"height=\"+ height + \",width=\"+ width + \",left=\"+ left +\",top=\"+ top +\",resizable=\"+ isResizable +\",scrollbars=\"+isScroll+\",location=\"+isLocation+\",toolbar=\"+isToolBar;";

			functionName  = functionName + "window.open(url,'" + windowName + "',sFeatures);";
			functionName  = functionName +"return false;}</script>";

			return functionName;
		}
		#endregion JavascriptFor Windows



		#region Matrix Suggestion Methods

		/// <summary>
		/// Emits two client functions. PopUpSuggestWindow opens the suggestion page at a fixed size
		/// and position. PopulateMatrixValues takes four sids, presumably sent back from that page,
		/// and selects the matching option in four drop-downs of the job-matrix control whose
		/// client name prefix is jobMatrixName.
		/// </summary>
		public static string createSuggestMatrixPopUp(string jobMatrixName)
		{
			string functionName;
			string page = "/UI/Common/SuggestMatrixCombination.aspx";
			// root is prepended here, giving "/en/UI/Common/SuggestMatrixCombination.aspx"; the
			// popup always opens under that prefix.
			string url = root + page;

			functionName = "<script language=\"javascript\"> function PopUpSuggestWindow() {";

			functionName = functionName + "window.open('" + url + "','','width=800,height=600, location=no,resizable=yes,scrollbars=1,left=300,top=200');";
			functionName += "}";

			
			functionName += "function PopulateMatrixValues(jobFunctionSid, levelOfPositionSid, businessSid, industrySid){";
			// Each list is looked up by name on the first form of the page. Example: jobMatrixName
			// "ucMatrix" gives document.forms[0].ucMatrix_ddnMgm, so the argument must be the
			// rendered name prefix of the control that holds the lists.
			functionName += "var JobList = document.forms[0]." + jobMatrixName + "_ddnMgm;";
			functionName += "var LevelList = document.forms[0]." + jobMatrixName + "_ddnLev;";
			functionName += "var BusinessList = document.forms[0]." + jobMatrixName + "_ddnBusFun;";
			functionName += "var IndustryList = document.forms[0]." + jobMatrixName + "_ddnInd;";

			// Each loop starts at index 1, so option 0 is never chosen here. The first option
			// whose value equals the sid is selected and the loop stops. With no match, the list
			// keeps its current selection.
			functionName += "for (var i = 1; i < JobList.length; i++)";
			functionName += "if(JobList.options[i].value == jobFunctionSid){";
			functionName += "JobList.options[i].selected = \"true\";";
			functionName += "break;}";

			functionName += "for (var i = 1; i < LevelList.length; i++)";
			functionName += "if(LevelList.options[i].value == levelOfPositionSid){";
			functionName += "LevelList.options[i].selected = \"true\";";
			functionName += "break;}";

			functionName += "for (var i = 1; i < BusinessList.length; i++)";
			functionName += "if(BusinessList.options[i].value == businessSid){";
			functionName += "BusinessList.options[i].selected = \"true\";";
			functionName += "break;}";
			

			functionName += "for (var i = 1; i < IndustryList.length; i++)";
			functionName += "if(IndustryList.options[i].value == industrySid){";
			functionName += "IndustryList.options[i].selected = \"true\";";
			functionName += "break;}";

			functionName += "}";

			functionName += "</script>";
			return functionName;
		}

		#endregion Matrix

		#region Open the File

		/// <summary>
		/// URL is pasted directly in front of "RespFlag=…", so it must already end with "?" or
		/// "&amp;". Example: "/x.aspx?" gives
		/// "/x.aspx?RespFlag=1&amp;CompanyFlag=0&amp;CanExpFlag=0&amp;FromString=…". The five popup
		/// functions differ only in RespFlag (1 to 5), and only flag 1 also sends CompanyFlag and
		/// CanExpFlag.
		/// </summary>
		public static string createPopUp(string URL)
		{
			string functionName;
			
			string openJobWindowURL =  URL;

			// Damn JavaScript which hates out chars
			functionName = "<script language=javascript> function popUpFreeFormResponsibility(inputString) {";
			// encodeHtml is declared later in the same script block, and JavaScript hoists
			// function declarations, so it can be called here.
			functionName = functionName + " inputString = encodeHtml(inputString);";
			functionName = functionName + " var urlString='" + openJobWindowURL + "RespFlag=1&CompanyFlag=0&CanExpFlag=0&FromString='+ inputString ;";
			functionName = functionName + "window.open(urlString,'','width=720,height=500'); } ";

			functionName = functionName + " function popUpFreeFormAchievements(inputString) {";
			functionName = functionName + " inputString = encodeHtml(inputString);";
			functionName = functionName + " var urlAchivements='" + openJobWindowURL + "RespFlag=2&FromString='+ inputString ;";
			functionName = functionName + "window.open(urlAchivements,'','width=720,height=500'); } ";

			functionName = functionName + "function popUpFreeFormWinningAttributes(inputString) {";
			functionName = functionName + " inputString = encodeHtml(inputString);";
			functionName = functionName + " var urlWinningAttributes='" + openJobWindowURL + "RespFlag=3&FromString='+ inputString ;";
			functionName = functionName + "window.open(urlWinningAttributes,'','width=720,height=500'); } ";

			functionName = functionName + " function popCharacterAttributes(inputString) {";
			functionName = functionName + " inputString = encodeHtml(inputString);";
			functionName = functionName + " var urlCharAttributes='" + openJobWindowURL + "RespFlag=4&FromString='+ inputString ;";
			functionName = functionName + "window.open(urlCharAttributes,'','width=720,height=500'); } ";

			functionName = functionName + "function chekAlphabateFirstChar(inputString) {";
			functionName = functionName + "alert ('Called')";
			functionName = functionName + " } ";

			functionName = functionName + " function popUpAreaOfImprovements(inputString) {";
			// This function escapes only "&" and skips encodeHtml. The pattern then needs a letter
			// followed by at least one more letter, digit or whitespace. So "A" is rejected, and
			// because the replacement runs first and "%" is not allowed, any input containing "&"
			// is rejected too.
			functionName = functionName + " inputString = inputString.replace(/&/g,'%26');";
			// The C# "\\s" becomes \s in the emitted JavaScript regex.
			functionName = functionName + " if (inputString == '' || (!inputString.match(/^[a-zA-Z][\\sa-zA-Z0-9]+$/))) { ";
			functionName = functionName + " alert('Please enter valid Areas for Improvement'); } ";
			functionName = functionName + " else { ";
			functionName = functionName + " var urlAreaOfImprovement='" + openJobWindowURL + "RespFlag=5&FromString='+ inputString ;";
			functionName = functionName + "window.open(urlAreaOfImprovement,'','width=720,height=500'); } }";

			// Percent-encodes %, =, &, @ and #. "%" must be handled first, otherwise the "%" in
			// codes produced for later characters would be encoded again. Example: "a=b%" gives
			// "a=b%25" and then "a%3Db%25".
			functionName = functionName + " function encodeHtml(str) {";
			functionName = functionName + " encodedHtml = str;";
			functionName = functionName + " encodedHtml = encodedHtml.replace(/%/g,'%25');";
			functionName = functionName + " encodedHtml = encodedHtml.replace(/=/g,'%3D');";
			functionName = functionName + " encodedHtml = encodedHtml.replace(/&/g,'%26');";
			functionName = functionName + " encodedHtml = encodedHtml.replace(/@/g,'%40');";
			functionName = functionName + " encodedHtml = encodedHtml.replace(/#/g,'%23');";
			functionName = functionName + " return encodedHtml;";
			functionName = functionName + " } ";
			functionName = functionName + "  </script>";
			return functionName;
		}

		#endregion Javascripts

		#region Create SetFocus Java Script Method
		/// <summary>
		/// The returned script defines setFocus(controlId), which focuses the element with that id.
		/// The id is supplied when the client calls setFocus, not when this method builds the
		/// block.
		/// </summary>
		public static string createSetFocusJavaScript(string controlName)
		{
			try
			{
				System.Text.StringBuilder setFocusJavaScript = null;

				setFocusJavaScript = new System.Text.StringBuilder();

				setFocusJavaScript.Append("<script language=javascript>");
				setFocusJavaScript.Append("function setFocus(controlId){");
				setFocusJavaScript.Append("document.getElementById(controlId).focus(); }");
				setFocusJavaScript.Append("</script>");

				return setFocusJavaScript.ToString();
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		#endregion

		#region Open Job Display Notes Grid
		/// <summary>
		/// This function will return the respective GridCell values for every row
		/// The return value will have text for the cell value and absolute path
		/// for linkbutton/hyperlink to be assigned into that cell.
		///</summary>
		public static void GetGridCellValues( CompanyOpenPositions openPositions, ref OpenPositionColumnStatus columnStatus, Position objPosition)
		{
			// If any argument is null, columnStatus is left untouched. Otherwise every branch
			// below sets all ten output fields, so a reused columnStatus object never keeps values
			// from an earlier row.
			if ( openPositions == null || columnStatus == null || objPosition == null )
				return;

            // Status is matched exactly and case-sensitively against the labels; any other value,
            // including null, takes the default branch.
            switch (openPositions.Status)
			{
                case "Not Posted":
                    columnStatus.Applicants = HYPHEN;
                    columnStatus.ApplicantsURL = string.Empty;
                    columnStatus.LongList = HYPHEN;
                    columnStatus.LongListURL = string.Empty;
                    columnStatus.ShortList = HYPHEN;
					columnStatus.ShortListURL = string.Empty;
					columnStatus.ShowSearch = false;
					columnStatus.ShowSearchValue = HYPHEN;
					// A position that is not posted gets the suspend action only when it is ready
					// to publish; otherwise the cell shows HYPHEN.
					if ( objPosition.IsReadyToPublish )
					{
						columnStatus.ShowSuspend = true;
						columnStatus.ShowSuspendValue = string.Empty;
					}
					else
					{
						columnStatus.ShowSuspend = false;
						columnStatus.ShowSuspendValue = HYPHEN;
					}
					break;

                case "Posted":
                    columnStatus.Applicants = HYPHEN;
                    columnStatus.ApplicantsURL = string.Empty;
                    columnStatus.LongList = HYPHEN;
					columnStatus.LongListURL = string.Empty;
					columnStatus.ShortList = HYPHEN;
					columnStatus.ShortListURL = string.Empty;
					columnStatus.ShowSearch = true;
					columnStatus.ShowSearchValue = string.Empty;
					columnStatus.ShowSuspend = true;
					columnStatus.ShowSuspendValue = string.Empty;
					break;

                // Case "Active": the applicants and long-list cells link only when matching
                // records exist, the short list is never linked here, and both search and suspend
                // are shown.
                case STATUS_SELECTING:
                    if (openPositions.IsApplicantsExists)
                    {
                        columnStatus.Applicants = VIEW;
                        // App-relative URL with the position sid appended. Example: Sid 42 gives
                        // "~/UI/Company/OpenJob/JobApplicants.aspx?positionSid=42".
                        columnStatus.ApplicantsURL = "~/UI/Company/OpenJob/JobApplicants.aspx?positionSid=" + openPositions.Sid;
                    }
                    else
                    {
                        columnStatus.Applicants = HYPHEN;
                        columnStatus.ApplicantsURL = string.Empty;
                    }
                    if (openPositions.IsLongListExists)
                    {
                        columnStatus.LongList = VIEW;
                        columnStatus.LongListURL = "~/UI/Company/OpenJob/CandidateLongList.aspx?positionSid=" + openPositions.Sid;
                    }
                    else
                    {
                        columnStatus.LongList = HYPHEN;
                        columnStatus.LongListURL = string.Empty;
                    }
                    columnStatus.ShortList = HYPHEN;
                    columnStatus.ShortListURL = string.Empty;
                    columnStatus.ShowSearch = true;
                    columnStatus.ShowSearchValue = string.Empty;
                    columnStatus.ShowSuspend = true;
                    columnStatus.ShowSuspendValue = string.Empty;
                    break;

                // "Selecting" and "Shortlisting" share one branch: applicants and short list can
                // link, the long list never does, and search and suspend are both hidden.
                case "Selecting":
                case "Shortlisting":
                    if (openPositions.IsApplicantsExists)
                    {
                        columnStatus.Applicants = VIEW;
                        columnStatus.ApplicantsURL = "~/UI/Company/OpenJob/JobApplicants.aspx?positionSid=" + openPositions.Sid;
                    }
                    else
                    {
                        columnStatus.Applicants = HYPHEN;
                        columnStatus.ApplicantsURL = string.Empty;
                    }
                    columnStatus.LongList = HYPHEN;
                    columnStatus.LongListURL = string.Empty;
                    if (openPositions.IsShortListExists)
                    {
                        columnStatus.ShortList = VIEW;
                        columnStatus.ShortListURL = "~/UI/Company/OpenJob/CandidateShortList.aspx?positionSid=" + openPositions.Sid;
                    }
                    else
                    {
                        columnStatus.ShortList = HYPHEN;
                        columnStatus.ShortListURL = string.Empty;
                    }
                    columnStatus.ShowSearch = false;
                    columnStatus.ShowSearchValue = HYPHEN;
                    columnStatus.ShowSuspend = false;
                    columnStatus.ShowSuspendValue = HYPHEN;
                    break;

                // Any other status shows no links, offers search and hides suspend.
                default:
                    columnStatus.Applicants = HYPHEN;
                    columnStatus.ApplicantsURL = string.Empty;
                    columnStatus.LongList = HYPHEN;
                    columnStatus.LongListURL = string.Empty;
                    columnStatus.ShortList = HYPHEN;
                    columnStatus.ShortListURL = string.Empty;
                    columnStatus.ShowSearch = true;
                    columnStatus.ShowSearchValue = string.Empty;
                    columnStatus.ShowSuspend = false;
                    columnStatus.ShowSuspendValue = HYPHEN;
                    break;
            }
        }

        #endregion

        #region Dynamic inclusion of Css

		/// <summary>
		/// ResolvedPath is written without quotes, so it must contain no spaces. Example:
		/// "/css/a.css" gives "&lt;LINK href=/css/a.css type='text/css' rel='stylesheet'&gt;".
		/// </summary>
		public static string ReturnStyleSheetPath(string ResolvedPath )
		{
			System.Text.StringBuilder filePath = null;

			filePath = new System.Text.StringBuilder();

			try
			{
				filePath.Append("<LINK href=");
				filePath.Append(ResolvedPath);
				filePath.Append(" type='text/css' rel='stylesheet'>");
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return filePath.ToString();
		}

		#endregion

		#region Dynamic Inclusion of JavaScript

		/// <summary>
		/// Same pattern as ReturnStyleSheetPath: the unquoted path goes into src. Example:
		/// "/js/a.js" gives "&lt;script language='javascript' src=/js/a.js&gt;&lt;/script&gt;".
		/// </summary>
		public static string ReturnScriptFilePath(string ResolvedPath)
		{
			System.Text.StringBuilder filePath = null;

			filePath = new System.Text.StringBuilder();

			try
			{
				filePath.Append("<script language='javascript' src=");
				filePath.Append(ResolvedPath);
				filePath.Append("></script>");
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return filePath.ToString();
		}

		#endregion

		#region Duplicate Login

		/// <summary>
		/// Stores this session's ID in the application cache under loginName, replacing any earlier
		/// entry rather than comparing with it. It then issues a non-persistent
		/// forms-authentication ticket (version 1, empty user data) that expires Timeout minutes
		/// from now. The method returns false whenever it completes, and exceptions propagate to
		/// the caller.
		/// </summary>
		public static bool CheckDuplicateLogin(string loginName, HttpSessionState  curSession, HttpContext curContext)
		{
			try
			{
				//Create ticket
				System.TimeSpan CacheTimeout = new System.TimeSpan(0,0,curSession.Timeout, 0, 0);
				curContext.Cache.Remove(loginName); // Mono's cache fails to replace a NotRemovable item
				// Absolute expiry is disabled and CacheTimeout is a sliding window. Example: with
				// a 20-minute session, the entry drops 20 minutes after it was last read.
				// NotRemovable keeps the cache from evicting it under memory pressure.
				curContext.Cache.Insert(loginName, curSession.SessionID, null, System.DateTime.MaxValue, CacheTimeout, System.Web.Caching.CacheItemPriority.NotRemovable, null);
				//Add cookie
				FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, loginName, System.DateTime.Now, System.DateTime.Now.AddMinutes(curSession.Timeout), false, "",FormsAuthentication.FormsCookiePath);

				// Encrypt the cookie using the machine key for secure transport
				string cookieStr = FormsAuthentication.Encrypt(ticket);
				// The cookie uses the configured forms cookie name and has no expiry of its own,
				// so the browser keeps it for its session, while the ticket inside stops being
				// valid after Timeout minutes.
				curContext.Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, cookieStr));
				return false;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region Replace Tags with Values

		#region Create Invitation Email

        /// <summary>
        /// Each Replace changes every occurrence of its token. A null template throws, and the
        /// exception reaches the caller; a null value removes its token from the text. Example:
        /// "Join $companyName$" with company "Acme" gives "Join Acme".
        /// </summary>
        public static string CreateInvitationEmail(string parameterizedString, string company, string positionName, string positionLink, string expirationHrs)
		{
			string invitaionEmail = string.Empty;

			try
			{
				invitaionEmail = parameterizedString.Replace(COMPANY_NAME, company);
				invitaionEmail = invitaionEmail.Replace(POSITION_NAME, positionName);
                invitaionEmail = invitaionEmail.Replace(POSITION_LINK, positionLink);
                invitaionEmail = invitaionEmail.Replace(EXPIRATION_HOURS, expirationHrs);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return invitaionEmail;
		}
		
		#endregion

		#region Notification / Confirmation / Welcome Email 

		/// <summary>
		/// Fills company, position, application date and login-site tokens; any other tokens stay
		/// in the text as they are.
		/// </summary>
		public static string CreateNotificationEmail(string parameterizedString, string company, string positionName, string applicationDate, string loginSite)
		{
			string notificationEmail = string.Empty;

			try
			{
				notificationEmail = parameterizedString.Replace(COMPANY_NAME, company);
				notificationEmail = notificationEmail.Replace(POSITION_NAME, positionName);
				notificationEmail = notificationEmail.Replace(APPLICATION_DATE, applicationDate);
				notificationEmail = notificationEmail.Replace(LOGIN_SITE, loginSite);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return notificationEmail;
		}

		/// <summary>
		/// Like CreateNotificationEmail, but without the application date.
		/// </summary>
		public static string CreateConfirmationEmail(string parameterizedString, string companyName, string positionName, string loginSite)
		{
			string confirmationEmail = string.Empty;

			try
			{
				confirmationEmail = parameterizedString.Replace(COMPANY_NAME, companyName);
				confirmationEmail = confirmationEmail.Replace(POSITION_NAME, positionName);
				confirmationEmail = confirmationEmail.Replace(LOGIN_SITE, loginSite);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return confirmationEmail;
		}
		/// <summary>
		/// Fills candidate name, username, password and login-site tokens. The overload further
		/// down fills only username and password.
		/// </summary>
		public static string CreateWelcomeEmail(string parameterizedString, string candidateName, string userName,
			string password, string loginSite)
		{
			string welcomeEmail = string.Empty;

			try
			{
				welcomeEmail = parameterizedString.Replace(CANDIDATE_NAME, candidateName);
				welcomeEmail = welcomeEmail.Replace(USERNAME, userName);
				welcomeEmail = welcomeEmail.Replace(PASSWORD, password);
				welcomeEmail = welcomeEmail.Replace(LOGIN_SITE, loginSite);

			}
			catch(Exception ex)
			{
				throw ex;
			}

			return welcomeEmail;
		}
		#endregion

		#region Create Short List Email
		/// <summary>
		/// Fills the short-list template with position fields, the caller's user name and id, and
		/// fee figures derived from the position's US-equivalent salary.
		/// </summary>
		public static string CreateShortListEmail(string parameterizedString, Position objPosition, PositionBenefits objPositionBenefits, int percentage,string companyUser,int userId, int activationPercentage)
		{


			string shortlistEmail = string.Empty;

			try
			{
				// Computed in double and truncated toward zero. Example: percentage 20 and
				// usEquivalent 100000.0 give 20000.
				int placementFee  = (int)((((double)percentage)*objPositionBenefits.usEquivalent)/100);

				shortlistEmail = parameterizedString.Replace(COMPANY_NAME, objPosition.CompanyName);
				shortlistEmail = shortlistEmail.Replace(POSITION_NAME, objPosition.positionName);
				shortlistEmail = shortlistEmail.Replace(POSITION_ID, objPosition.Sid.ToString());
				shortlistEmail = shortlistEmail.Replace(ACTIVATION_DATE, objPosition.ActivationTime.ToString());
				shortlistEmail = shortlistEmail.Replace(COMPANY_ID, objPosition.CompanySid.ToString());
				shortlistEmail = shortlistEmail.Replace(COMPANY_USER, companyUser);
				shortlistEmail = shortlistEmail.Replace(COMPANY_USERID, userId.ToString());
				shortlistEmail = shortlistEmail.Replace(CURRENCY_NAME, CURRENT_CURRENCY);
				shortlistEmail = shortlistEmail.Replace(COMPENSATION_FORM_SALARY, ((int)(objPositionBenefits.usEquivalent)).ToString());
				shortlistEmail = shortlistEmail.Replace(PLACEMENT_FEE, placementFee.ToString());
				// Integer arithmetic with the multiplication first. Example: activationPercentage
				// 25 and placementFee 20000 give 5000; any fractional part is dropped.
				shortlistEmail = shortlistEmail.Replace(ACTIVATION_CHARGE, (activationPercentage * placementFee / 100).ToString());
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return shortlistEmail;

		}

		#endregion


		#region Create Hired Candidate Email
		/// <summary>
		/// With benefits present, the quoted fee uses the hire salary, while the activation charge
		/// uses the US-equivalent fee. Example: percentage 20, usEquivalent 100000, Salary 90000,
		/// activation 25, hire 50 gives placementFee 20000, placementFeeCharged 18000,
		/// activationCharge 5000 and closeCharge 18000*75/100-5000 = 8500. Without benefits, every
		/// charge is 0 and the currency text is empty.
		/// </summary>
		public static string CreateHiredCandidateEmail(string parameterizedString, Position objPosition, PositionBenefits objPositionBenefits, OpenJobDetails objOpenJobDetails, string companyUser,int userId, int activationPercentage, int percentage, int hirePercentage)
		{

			string hiredEmail = string.Empty;
			string currencyName = string.Empty;
			int closeCharge = -1;
			int placementFee = -1;
			int placementFeeCharged = -1;
			int activationCharge = -1;



			try
			{
				if (null != objPositionBenefits)
				{
					placementFee  = (int)((((double)percentage)*objPositionBenefits.usEquivalent)/100);
					placementFeeCharged = (objOpenJobDetails.Salary * percentage)/100;
					activationCharge = activationPercentage * placementFee / 100;
					closeCharge  = placementFeeCharged * (activationPercentage + hirePercentage) / 100 - activationCharge;

					currencyName = CURRENT_CURRENCY;
				}
				else
				{
					closeCharge  =  0;
					placementFeeCharged = 0;
					activationCharge = 0;
					currencyName =  string.Empty;
				}
				
				string chrge = string.Empty;
				// Example: SearchAttempts 2 turns close charge 8500 into "8500[R]"; any other
				// count leaves "8500".
				if(objPosition.SearchAttempts == SEARCH_ATTEMPTS)
				{
					chrge = closeCharge.ToString() + "[R]";
				}
				else
				{
					chrge = closeCharge.ToString();
				}

				hiredEmail = parameterizedString.Replace(COMPANY_NAME,objPosition.CompanyName);
				hiredEmail = hiredEmail.Replace(POSITION_NAME, objPosition.positionName);
				hiredEmail = hiredEmail.Replace(POSITION_ID, objPosition.Sid.ToString());
				hiredEmail = hiredEmail.Replace(CANDIDATE_NAME, objOpenJobDetails.CandidateFullName);		
				hiredEmail = hiredEmail.Replace(COMPANY_ID, objPosition.CompanySid.ToString());
				hiredEmail = hiredEmail.Replace(COMPANY_USER, companyUser);
				hiredEmail = hiredEmail.Replace(COMPANY_USERID, userId.ToString());
				// The placement-fee token gets the salary-based placementFeeCharged, not the
				// US-equivalent placementFee used for the activation charge.
				hiredEmail = hiredEmail.Replace(PLACEMENT_FEE, placementFeeCharged.ToString());
				hiredEmail = hiredEmail.Replace(ACTIVATION_CHARGE, activationCharge.ToString());
				hiredEmail = hiredEmail.Replace(HIRE_DATE, objOpenJobDetails.HiredDate.ToString());
				hiredEmail = hiredEmail.Replace(CANDIDATE_START_DATE, objOpenJobDetails.StartDate.ToString());
				hiredEmail = hiredEmail.Replace(CURRENCY_NAME, currencyName);
				hiredEmail = hiredEmail.Replace(CANDIDATE_SALARY, objOpenJobDetails.Salary.ToString());
				hiredEmail = hiredEmail.Replace(CANDIDATE_SALARY, objOpenJobDetails.Salary.ToString());
				hiredEmail = hiredEmail.Replace(CLOSE_CHARGE, chrge);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return hiredEmail;
		}
		#endregion

		#region Create Retained Candidate Email
		/// <summary>
		/// Same fee derivation as CreateHiredCandidateEmail, plus a retention charge taken from the
		/// salary-based fee. The template can also carry start date, retention date and the
		/// "[R]"-marked close charge.
		/// </summary>
		public static string CreateRetainedCandidateEmail(string parameterizedString, Position objPosition, PositionBenefits objPositionBenefits, OpenJobDetails objOpenJobDetails, string companyUser, int userId, int activationPercentage, int percentage, int hirePercentage, int retentionPercentage)
		{

			string retainedEmail = string.Empty;
			string currencyName = string.Empty;
			string chrge = string.Empty;
			int closeCharge = -1;
			int placementFee = -1;
			int placementFeeCharged = -1;
			int activationCharge = -1;
			int retentionCharge = -1;


			try
			{
				if (null != objPositionBenefits)
				{
					placementFee  = (int)((((double)percentage)*objPositionBenefits.usEquivalent)/100);
					placementFeeCharged = (objOpenJobDetails.Salary *percentage)/100;
					activationCharge = activationPercentage * placementFee / 100;
					closeCharge  = placementFeeCharged * (activationPercentage + hirePercentage) / 100 - activationCharge;
					// Example: placementFeeCharged 18000 and retentionPercentage 10 give 1800.
					// Without benefits, this is 0.
					retentionCharge = placementFeeCharged * retentionPercentage / 100;
					currencyName = CURRENT_CURRENCY;
				}
				else
				{
					closeCharge  =  0;
					placementFeeCharged = 0;
					activationCharge = 0;
					currencyName =  string.Empty;
					retentionCharge = 0;
				}

				if(objPosition.SearchAttempts == SEARCH_ATTEMPTS)
				{
					chrge = closeCharge.ToString() + "[R]" ;
				}
				else
				{
					chrge = closeCharge.ToString();
				}

				retainedEmail = parameterizedString.Replace(COMPANY_NAME,objPosition.CompanyName);
				retainedEmail = retainedEmail.Replace(POSITION_NAME, objPosition.positionName);
				retainedEmail = retainedEmail.Replace(POSITION_ID, objPosition.Sid.ToString());
				retainedEmail = retainedEmail.Replace(COMPANY_ID,objPosition.CompanySid.ToString());
				retainedEmail = retainedEmail.Replace(COMPANY_NAME, objOpenJobDetails.CandidateFullName);
				retainedEmail = retainedEmail.Replace(CANDIDATE_NAME, objOpenJobDetails.CandidateFullName);
				retainedEmail = retainedEmail.Replace(COMPANY_USER, companyUser);
				retainedEmail = retainedEmail.Replace(COMPANY_ID, objPosition.CompanySid.ToString());
				retainedEmail = retainedEmail.Replace(COMPANY_USERID, userId.ToString());
				retainedEmail = retainedEmail.Replace(PLACEMENT_FEE, placementFeeCharged.ToString());
				retainedEmail = retainedEmail.Replace(ACTIVATION_CHARGE, activationCharge.ToString());
				retainedEmail = retainedEmail.Replace(CANDIDATE_START_DATE, objOpenJobDetails.StartDate.ToString());
				retainedEmail = retainedEmail.Replace(CANDIDATE_SALARY, objOpenJobDetails.Salary.ToString());
				retainedEmail = retainedEmail.Replace(CLOSE_CHARGE, chrge);
				retainedEmail = retainedEmail.Replace(RETENTION_DATE, objOpenJobDetails.RetentionDate.ToString());
				retainedEmail = retainedEmail.Replace(RETENTION_CHARGE, retentionCharge.ToString());
				retainedEmail = retainedEmail.Replace(CURRENCY_NAME, currencyName);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return retainedEmail;
		}
		#endregion
		/// <summary>
		/// Fills only the username and password tokens; candidate name, login site and all other
		/// tokens stay in the text.
		/// </summary>
		public static string CreateWelcomeEmail(string parameterizedString, string userName, string password)
		{
			string welcomeEmail = string.Empty;

			try
			{
				welcomeEmail = parameterizedString.Replace(USERNAME, userName);
				welcomeEmail = welcomeEmail.Replace(PASSWORD, password);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return welcomeEmail;
		}

		/// <summary>
		/// Starting from the template itself rather than an empty string means the result is the
		/// template with the three tokens filled. A null template throws on the first Replace.
		/// </summary>
		public static string CreatePasswordRecoveryEmail(string parameterizedString, string userName, string password, string loginSite)
		{
			string passwordRecoveryEmail = parameterizedString;

			try
			{
				passwordRecoveryEmail = passwordRecoveryEmail.Replace(USERNAME, userName);
				passwordRecoveryEmail = passwordRecoveryEmail.Replace(PASSWORD, password);
				passwordRecoveryEmail = passwordRecoveryEmail.Replace(LOGIN_SITE, loginSite);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return passwordRecoveryEmail;
		}
			
		#region Create Subject string
		/// <summary>
		/// Fills company, position name and position id in a subject line; objPosition must not be
		/// null.
		/// </summary>
		public static string CreateSubjectString(string parameterizedString, Position objPosition)
		{
			string subjectString = string.Empty;

			try
			{
				subjectString = parameterizedString.Replace(COMPANY_NAME, objPosition.CompanyName);
				subjectString = subjectString.Replace(POSITION_NAME, objPosition.positionName);
				subjectString = subjectString.Replace(POSITION_ID, objPosition.Sid.ToString());				
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return subjectString;
		}
		#endregion

		#region Get Position Sid 
		/// <summary>
		/// Returns the first record that retrievePosition gives back for the sid and lingo, or null
		/// when the list is null or empty. Any further records are ignored.
		/// </summary>
		public static Position   GetPositionDetailsFromPositionSid(int positionSid, string lingo)
		{
			Position objPosition = null;
			
			try
			{
				ArrayList objWorkSchedule = CompanyDBUtil.retrievePosition(positionSid, lingo);

				if(null != objWorkSchedule ) 
				{
					if(objWorkSchedule.Count > 0)
					{
						objPosition = (Position)objWorkSchedule[0];
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return objPosition;

		}
		#endregion

		#endregion

		#region Load Help Text

        /// <summary>
        /// Looks up help text by the key pageName + "-" + impComponent. Example: "Login" and
        /// "Email" give "Login-Email". A null impComponent returns an empty string, a null pageName
        /// turns into an empty prefix, and a missing key returns "Help not found".
        /// </summary>
        public static string ShowHelpContents(string pageName, string impComponent)
        {
            if (null == impComponent)
            {
                return string.Empty;
            }

            string searchStr = pageName + "-" + impComponent;

            if (string.Empty != searchStr)
            {
                if (Global.HelpCollection.ContainsKey(searchStr))
                {
                    return Global.HelpCollection[searchStr].ToString();
                }
                else
                {
                    return ("Help not found");
                   
                }
            }
            else
            {
                return ("Help not found");
                
            }
        }
		#endregion

		#region Check whether the candidate applied for a Position or Not
		/// <summary>
		/// Passes straight through to the database helper; no caching or extra checks here.
		/// </summary>
		public static bool IsApplicant( int candidateSid, int jobPositionSid)
		{
			return BrilaBex.DBUtils.CandidateDBUtil.ExistsApplicant( candidateSid, jobPositionSid );
		}
		#endregion

		#region Send Content Request Email
		/// <summary>
		/// The position-link token is filled with the position's SummaryPositionTitle, and the
		/// rewards-balance and login-site tokens with the caller's values.
		/// </summary>
		public static string CreateRequestEmail(string parameterizedString, Position objPosition,string loginSite, string rewardsBalancePage )
		{
			string requestEmail = string.Empty;

			try
			{
				requestEmail = parameterizedString.Replace(COMPANY_NAME, objPosition.CompanyName);
				requestEmail = requestEmail.Replace(POSITION_NAME, objPosition.positionName);
				requestEmail = requestEmail.Replace(POSITION_LINK, objPosition.SummaryPositionTitle.ToString());
				requestEmail = requestEmail.Replace(LOGIN_SITE, loginSite);
				requestEmail = requestEmail.Replace( REWARDS_BALANCE_PAGE, rewardsBalancePage);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return requestEmail;
		}


		/// <summary>
		/// Fills only position name, position link (from SummaryPositionTitle) and candidate name;
		/// the company token stays as it is.
		/// </summary>
		public static string CreateRequestAppEmail(string parameterizedString, Position objPosition, string candidateName)
		{
			string requestEmail = string.Empty;

			try
			{
			
				requestEmail = parameterizedString.Replace(POSITION_NAME, objPosition.positionName);
				requestEmail = requestEmail.Replace(POSITION_LINK, objPosition.SummaryPositionTitle.ToString());
				requestEmail = requestEmail.Replace(CANDIDATE_NAME, candidateName);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return requestEmail;
		}
		#endregion

		#region Create New Job Notification Email
		/// <summary>
		/// The company-user token gets the creator's first and last names joined by one space.
		/// Example: "Ann" and "Lee" give "Ann Lee".
		/// </summary>
		public static string CreateNewJobNotificationEmail(string parameterizedString, Position objPosition)
		{
			string NewJobEmail = string.Empty;

			try
			{				
				NewJobEmail = parameterizedString.Replace(COMPANY_NAME, objPosition.CompanyName);
				string CreatedByText = objPosition.CreatedBy_firstName + " " + objPosition.CreatedBy_lastName;
				NewJobEmail = NewJobEmail.Replace(COMPANY_USER, CreatedByText);
				NewJobEmail = NewJobEmail.Replace(POSITION_NAME, objPosition.positionName);
				NewJobEmail = NewJobEmail.Replace(POSITION_ID, Convert.ToString(objPosition.Sid));				
				NewJobEmail = NewJobEmail.Replace(ACTIVATION_DATE, Convert.ToString(objPosition.ActivationTime));				
				
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return NewJobEmail;
		}
		#endregion

        #region Check whether the string is numeric or not

        /// <summary>
        /// True only for a non-empty string made entirely of ASCII digits. "123" is true; "-1",
        /// "1.5", " 1" and null are false. There is no length limit, so a 20-digit string is true
        /// even though it cannot be parsed as an int.
        /// </summary>
        public static bool IsNumeric(string description)
        {
            try
            {
                if (description == null || description.Length <= 0)
                    return false;

                for (int i = 0; i < description.Length; i++)
                {
                    char ch = description[i];
                    if (ch < '0' || ch > '9')
                        return false;
                }
            }
            catch (Exception ex)
            {
                string message = "Input string: " + description + ex.Message; 
			    throw new System.Exception( message, ex );
            }
			
            return true;
        }

        #endregion IsNumeric

        #region FormatHTMLCurrency_nodigits

        /// <summary>
        /// Format a decimal amount into HTML currency string, eg $123M|K with optional suffix eg US$123M|K
        /// </summary>
        /// <param name="moneyAmt"></param>
        /// <param name="currencySuffix">eg US</param>
        /// <returns>$123M|K[CurrencySuffix] </returns>
        public static string FormatHTMLCurrency_nodigits(decimal moneyAmt, string currencySuffix)
        {
            // A null currencySuffix throws here. The format rounds to whole units and adds group
            // separators, and no M or K abbreviation is applied. Example: 1234567.5 with "US"
            // gives "$1,234,568&nbsp;US", and with "" gives "$1,234,568".
            if (currencySuffix.Length > 0)
                return string.Format("{0:$#,###,##0}&nbsp;{1}", moneyAmt, currencySuffix);
            else
                return string.Format("{0:$#,###,##0}", moneyAmt);
            
        }
        #endregion FormatHTMLCurrency_nodigits

        #region GetLastPartofPath

        /// <summary>
        /// Drops everything from the first "?" on, splits on "/" and space, and returns the last
        /// piece. Example: "/en/UI/Login.aspx?x=1" gives "Login.aspx". A path ending in "/" gives
        /// "", and a null path throws.
        /// </summary>
        public static string GetLastPartofPath(string fullPath)
        {
            string newPath = "";
            int questionMarkPos = fullPath.IndexOf("?");
            if (questionMarkPos >= 0)
                newPath = fullPath.Remove(questionMarkPos, fullPath.Length - questionMarkPos);                
            else
                newPath = fullPath;

            string[] pathParts = newPath.Split(new char[] { '/', ' ' });
            return pathParts[pathParts.Length - 1];
            
        }

        #endregion
	
        #region IsBrowserSupported

        /// <summary>
        /// Enforced only when the LimitBrowserToInternetExplorer app setting is exactly "true".
        /// Only the listed login and landing pages are checked; every other page returns true. On
        /// those pages, Internet Explorer 5.x above 5.0 or any later version passes, Firefox 2 or
        /// later passes, and every other browser fails.
        /// </summary>
        public static bool isBrowserSupported(HttpRequest httpRequest)
        {
            bool flag = true;

            try
            {
                if (ConfigurationManager.AppSettings["LimitBrowserToInternetExplorer"] == "true")
                {
                    ArrayList supportedBrowsers = new ArrayList();
                    supportedBrowsers.Add("candidateloginform.aspx");
                    supportedBrowsers.Add("employerslogin.aspx");
                    supportedBrowsers.Add("employerslogin.aspx");
                    supportedBrowsers.Add("adminlogin.aspx");
                    supportedBrowsers.Add("candidateresumeupload.aspx");
                    supportedBrowsers.Add("landingpage.aspx");

                    ArrayList notConfiguredPages = new ArrayList();
                    notConfiguredPages.Add("browsernotsupported.aspx");

                    // The path is lowercased before the lookup so it matches the lowercase names
                    // above. Example: "/en/EmployersLogin.aspx?a=1" gives "employerslogin.aspx".
                    string newPathPart = GetLastPartofPath(httpRequest.Url.PathAndQuery.ToLower());

                    if (supportedBrowsers.Contains(newPathPart) && !notConfiguredPages.Contains(newPathPart))
                    {

                        if (httpRequest.Browser.Browser == "IE")
                        {
                            // Rejects IE below 5 and IE 5.0 (minor 0 is below 0.1), while 5.5
                            // passes.
                            if (httpRequest.Browser.MajorVersion < 5 || (httpRequest.Browser.MajorVersion == 5 && httpRequest.Browser.MinorVersion < 0.1))
                                return false;

                        }
                        else if (httpRequest.Browser.Browser == "Firefox")
                        {
                            if (httpRequest.Browser.MajorVersion < 2)
                                return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // After an exception is logged, the method falls through and returns true.
                ErrorHandler.HandleError(exp);
            }

            return flag;
        }

        #endregion IsBrowserSupported

        #region GetRTPNameFromRTPSid
        
        /// <summary>
        /// Maps 0 to "NoRTP" and 1 to the second keyword; any other sid gives an empty string.
        /// </summary>
        public static string GetRTPNameKeyWord(int rtpSid)
        {
            string rtpName = string.Empty;

            if(rtpSid == 0)
                rtpName = "NoRTP";
            else if(rtpSid == 1)
              rtpName = "Octopus";
            
            return rtpName;
        }

        #endregion GetRTPNameFromRTPSid
        #region GetRTPSidFromRTPName

        /// <summary>
        /// The reverse of GetRTPNameKeyWord. Null, empty or unknown keywords give 0, the same value
        /// as "NoRTP". So GetRTPSid(GetRTPNameKeyWord(5)) is 0, while sids 0 and 1 come back
        /// unchanged.
        /// </summary>
        public static int GetRTPSid(string rtpNameKeyWord)
        {
            int rtpSid = 0;

            if(rtpNameKeyWord == "NoRTP")
                rtpSid = 0;    
            else if(rtpNameKeyWord == "Octopus")
                rtpSid = 1;    
            
            return rtpSid ;
        }

        #endregion GetRTPSidFromRTPName

	}
}
