/*
 * Builds the job-spec weighting grid for the dashboard position as JavaScript statements that push
 * entries onto a client-side SliderArrays array, and keeps those statements in public string
 * fields of the control. Page_Load localizes the header cells. On a postback it dispatches on the
 * submitId hidden field to save item weights parsed from the weightValues hidden field, then
 * rebuilds the grid through BuildSearchResult. BuildSearchResult takes the section percentages
 * from the database on first load and from session afterwards, merges position items with their
 * search ratings, and caches the merged lists in session. The save methods read those cached lists
 * on the next postback and look up slider names emitted here, such as responsibility1child2, so
 * builders and savers must agree on naming and list order.
 */
namespace UI.UserControls
{
    using System;
    using System.Collections;
    using BrilaBex.CommonClasses;
    using BrilaBex.DBUtils;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Text;
    using Brilabex.Admin.Biz.Entity;

    /// <summary>
    /// State lives in per-request fields and in session. The HTML fragment fields feed the
    /// builders. The session lists RESPS_LIST, RATINGLIST and WINN_ATTRIBUTES_LIST carry the
    /// displayed item order from one request to the save methods of the next.
    /// </summary>
    public class SearchControl2 : System.Web.UI.UserControl
    {
        #region Internal subclasses
        public delegate void CandidateSearchDelegate();

        #endregion
        #region Private constants
        /// <summary>
        /// Values the client puts in the submitId hidden field. Page_Load compares submitId.Value
        /// with them to pick which item group to save, and any other value saves nothing.
        /// </summary>
        private const string idRecalculateResponsibilites = "RecalculateResponsibilites";
        private const string idSaveCharacterWeights = "SaveCharacterWeights";
        private const string idSaveWinningAttributesWeights = "SaveWinningAttributesWeights";

        // Variables declared for Java Scripts
        private const int responsibilitiesGroupIndex = 1;
        /// <summary>
        /// ShowCharacterChild and ShowWinningAttributeChild are called with the literals 2 and 3 as
        /// groupIndex, which equal these constants. responsibilitiesGroupIndex is passed by name as
        /// the child index, and UpdateResponsibilityWeights reuses it to rebuild the same slider
        /// names.
        /// </summary>
        private const int characterGroupIndex = 2;
        private const int winningAttributeGroupIndex = 3;
        #endregion
        #region Public constants

        /// <summary>
        /// These strings are compared with ==, so exactly and case-sensitively. BuildPercentOfAll
        /// compares them with PositionSearchType.Description, and the Get methods compare them with
        /// PositionSearchRating.TypeDescription. A row whose text differs is ignored.
        /// </summary>
        public const string GOALS = "Achievement";
        public const string RESPONSIBILITITES = "Responsibility";
        public const string CHARACTERISTICS = "Personal Characteristics";
        public const string WINNINGATTRIBUTES = "Winning Attribute";

        #endregion
        #region Private variables

        /// <summary>
        /// Every top-level slider entry starts its HTML with table_ltag. table_rtag is wrapped by
        /// ShowGenericGrid into table_closingtag.
        /// </summary>
        private const string table_ltag = "<table border=1 cellspacing=0 cellpadding=3 bordercolor=#ffffff width=100%>";
        private const string table_rtag = "</tr><table>";

        private const string table_description_tag = "<tr><td><B class=big_text>Job Spec Requirements</B></td>";
        private const string table_percentage_tag = "<td class=body_text style=padding:0px><B>%</B></td>";
        /// <summary>
        /// These header cells are not constants because Page_Load overwrites these four, and the
        /// two record_ tags below, with localized labels on every request, before any builder reads
        /// them.
        /// </summary>
        private string table_weight_tag = "<td class=body_text align=center><B>Weight</B></td>";
        private string table_lock_tag = "<td nowrap class=body_text align=center><B>Lock&nbsp;%</B></td></tr>";
        private string table_score_tag = "<td class=body_text><B>Score</B></td>";
        private string table_lock_tag_1 = "<td nowrap class=body_text align=center><B>Lock&nbsp;%</B></td>";

        private const string record_table = "<tr><td style=padding:2px colspan=4><div id=#Idx style=display:none;><table width=100% border=0><TBODY><tr><td><table border=1 width=100% cellspacing=0 cellpadding=3 bgcolor=#ffff99 bordercolor=#ffffff><tr>";
        private string record_weight_tag = "<td bgColor=#ffcc00 class=body_text><B>Weight</B></td>";
        private string record_lock_tag = "<td nowrap bgColor=#ffcc00 class=body_text colspan=2><B>Lock %</B></td>";

        private const string record_percentage_tag = "<td bgColor=#ffcc00 class=body_text><B>%</B></td>";
        private const string record_sanitize_tag = "<tr bgcolor=#ffff99><td class=body_text>{0}</td>";

        /// <summary>
        /// Section header rows for the top-level sliders, with the '$$' marker copied into the
        /// script unchanged by this class. scores_tag keeps its English label because Page_Load
        /// does not rebuild it, while the other four are replaced there.
        /// </summary>
        private string scores_tag = "<tr bgcolor=#99ccff><td class=big_text width=100%>$$<B>Responsibilities</B></td>";
        private string goals_tag = "<TR bgColor=#ffcc00><TD class=big_text width=100%>$$<B>Goals</B></TD>";
        private string responsibilities_tag = "<tr bgcolor=#99ccff><td class=big_text width=100%>$$<B>Responsibilities</B></td>";
        private string winningAttributes_tag = "<tr bgcolor=#33cc00><td class=big_text width=100%>$$<B>Winning Attributes</B></td>";
        private string characters_tag = "<tr bgColor=#cccccc><td class=big_text width=100%>$$<B>Characters</B></td>";

        protected string strGoalfinal;
        protected string strResponseFinal;
        protected string strCharacteristicsFinal;
        protected string strWinningAttribFinal;
        ArrayList score = null;
        protected System.Web.UI.HtmlControls.HtmlInputText txtGoalPercentage;
        protected System.Web.UI.HtmlControls.HtmlInputText txtRespPercentage;
        protected System.Web.UI.HtmlControls.HtmlInputText txtCharPercentage;
        protected System.Web.UI.HtmlControls.HtmlInputText txtWinAttribPercentage;
        ArrayList totalResponsiblity = null;
        /// <summary>
        /// Script fragments filled by BuildSearchResult, each holding one or more SliderArrays
        /// statements. scoresWeight is also stored in session under SCORES_BAR.
        /// </summary>
        public string scoresWeight = "";
        public string goals = "";
        public string goal1 = "";
        public string goal2 = "";
        public string goal3 = "";

        public string responsibilities = "";
        public string childResponsibilities = "";
        public string characters = "";
        public string childCharacters = "";
        public string saveCharacterWeightsButton = "";

        public string winningAttributes = "";
        public string childWinningAttributes = "";
        public string summaryResponsibilities = "";

        private string strData;

        public System.Web.UI.HtmlControls.HtmlInputText jobSpecScore;
        public System.Web.UI.HtmlControls.HtmlInputText referScore;
        public System.Web.UI.WebControls.PlaceHolder plhCompositeScore;
        /// <summary>
        /// Filled by BuildSearchResult with the slider entry that carries table_rtag, the markup
        /// that closes a section table.
        /// </summary>
        public string table_closingtag = "";

        protected System.Web.UI.WebControls.Image Image1;
        /// <summary>
        /// Posted slider values as name=value pairs separated by '@', read only through
        /// WeightValuePair.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden weightValues;
        /// <summary>
        /// Tells a postback which save to run, and is compared with the id constants above.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden submitId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden toggleViewState;
        #endregion

        /// <summary>
        /// Session keys for the four section percentages. BuildPercentOfAll writes them on first
        /// load and reads them on postbacks, and updatePositionSearchType overwrites them.
        /// </summary>
        public string GOAL_PERCENTAGE = "GOAL_PERCENTAGE";
        public string CHAR_PERCENTAGE = "CHAR_PERCENTAGE";
        public string WINATTRIB_PERCENTAGE = "WINATTRIB_PERCENTAGE";
        public string RESP_PERCENTAGE = "RESP_PERCENTAGE";

        /// <summary>
        /// App-relative page paths, resolved with ResolveUrl in Page_Load.
        /// </summary>
        public const string MODIFY_WINATTRIB = "~/UI/Company/NewJob/RankingDisplayModifyWinAttrib.aspx";
        public const string MODIFY_CHAR = "~/UI/Company/NewJob/RankingDisplayModifyCharacteristics.aspx";
        public const string MODIFY_GOAL = "~/UI/company/newjob/RankingDispModifyResp.aspx";

        /// <summary>
        /// Stops the response when POSITION_SID is missing from session. Otherwise it localizes the
        /// header fields, saves posted weights on a postback, rebuilds the grid and registers the
        /// openWindow script. The grid itself is keyed by DASHBOARD_POSITION_SID, not by
        /// POSITION_SID.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The resource value is passed as the lingo argument to the three item retrievals.
            string theResource = GetGlobalResourceObject("Resources", "Lingo").ToString();

            object objTemp = Session["POSITION_SID"];
            // Response.End ends the request by throwing ThreadAbortException, so nothing below
            // runs without a POSITION_SID in session.
            if (null == objTemp)
            {
                Response.End();
            }

            // Both branches build the same localized strings. They must run on every request
            // because the control is a new instance each time, and its field initializers restore
            // the English defaults.
            if (!IsPostBack)
            {

                responsibilities_tag = "<tr bgcolor=#99ccff><td class=big_text width=100%>$$<B>" + GetLocalResourceObject("Responsibilities1.Text").ToString() + "</B></td>";
                winningAttributes_tag = "<tr bgcolor=#33cc00><td class=big_text width=100%>$$<B>" + GetLocalResourceObject("WinningAttributes1.Text").ToString() + "</B></td>";
                characters_tag = "<tr bgColor=#cccccc><td class=big_text width=100%>$$<B>" + GetLocalResourceObject("Characters1.Text").ToString() + "</B></td>";
                goals_tag = "<TR bgColor=#ffcc00><TD class=big_text width=100%>$$<B>" + GetLocalResourceObject("Goals1.Text").ToString() + "</B></TD>";

                record_weight_tag = "<td bgColor=#ffcc00 class=body_text><B>"+GetLocalResourceObject("Weight1.Text").ToString()+"</B></td>";
                record_lock_tag = "<td nowrap bgColor=#ffcc00 class=body_text colspan=2><B>"+GetLocalResourceObject("Lock1.Text").ToString()+"</B></td>";

                table_weight_tag = "<td class=body_text align=center><B>"+GetLocalResourceObject("Weight1.Text").ToString()+"</B></td>";
                table_lock_tag = "<td nowrap class=body_text align=center><B>"+GetLocalResourceObject("Lock1.Text").ToString()+"</B></td></tr>";
                table_score_tag = "<td class=body_text><B>"+GetLocalResourceObject("Score1.Text").ToString()+"</B></td>";
                table_lock_tag_1 = "<td nowrap class=body_text align=center><B>"+GetLocalResourceObject("Lock1.Text").ToString()+"</B></td>";

            }

            if (IsPostBack)
            {
                responsibilities_tag = "<tr bgcolor=#99ccff><td class=big_text width=100%>$$<B>" + GetLocalResourceObject("Responsibilities1.Text").ToString() + "</B></td>";
                winningAttributes_tag = "<tr bgcolor=#33cc00><td class=big_text width=100%>$$<B>" + GetLocalResourceObject("WinningAttributes1.Text").ToString() + "</B></td>";
                characters_tag = "<tr bgColor=#cccccc><td class=big_text width=100%>$$<B>" + GetLocalResourceObject("Characters1.Text").ToString() + "</B></td>";
                goals_tag = "<TR bgColor=#ffcc00><TD class=big_text width=100%>$$<B>" + GetLocalResourceObject("Goals1.Text").ToString() + "</B></TD>";

                record_weight_tag = "<td bgColor=#ffcc00 class=body_text><B>"+GetLocalResourceObject("Weight1.Text").ToString()+"</B></td>";
                record_lock_tag = "<td nowrap bgColor=#ffcc00 class=body_text colspan=2><B>"+GetLocalResourceObject("Lock1.Text").ToString()+"</B></td>";

                table_weight_tag = "<td class=body_text align=center><B>"+GetLocalResourceObject("Weight1.Text").ToString()+"</B></td>";
                table_lock_tag = "<td nowrap class=body_text align=center><B>"+GetLocalResourceObject("Lock1.Text").ToString()+"</B></td></tr>";
                table_score_tag = "<td class=body_text><B>"+GetLocalResourceObject("Score1.Text").ToString()+"</B></td>";
                table_lock_tag_1 = "<td nowrap class=body_text align=center><B>"+GetLocalResourceObject("Lock1.Text").ToString()+"</B></td>";

                // Runs before BuildSearchResult, so the session lists the save methods read are
                // those cached by the previous render. That render's item order matches the slider
                // names the browser posted.
                switch (submitId.Value)
                {
                    case idRecalculateResponsibilites:
                        SaveResponsibilityWeights();
                        break;
                    case idSaveCharacterWeights:
                        SaveCharacterWeights();
                        break;
                    case idSaveWinningAttributesWeights:
                        SaveWinningAttributeWeights();
                        break;
                }
            }

            // Called after the save handlers, so the rating retrieval inside comes after any
            // UpdatePositionSearchRating calls of this request. A missing dashboard position gives
            // -1, which is passed on as it is.
            BuildSearchResult(GetDashBoardPositionSidFromSession(), theResource);
            // Registers the openWindow helper produced by GeneralUtil under the key openWindow.
            // With the same type and key, ASP.NET emits it only once per page.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);
            string url = "openWindow( '" + this.ResolveUrl(MODIFY_CHAR) + "', 350, 310, 100, 100, 1, 1);return false;";
            string url2 = "openWindow( '" + this.ResolveUrl(MODIFY_WINATTRIB) + "', 400, 310, 100, 100, 1, 1);return false;";
            string url1 = "openWindow( '" + this.ResolveUrl(MODIFY_GOAL) + "', 625, 900, 100, 100, 1, 1);return false;";
        }

        /// <summary>
        /// returns DashBoardPositionSid if there is one else -1
        /// </summary>
        private int GetDashBoardPositionSidFromSession()
        {
            // Stays -1 when the company session item is null or cannot be converted. A conversion
            // error is reported to ErrorHandler and also yields -1.
            int returnValue = -1;
            object objTemp = string.Empty;
            try
            {
                objTemp = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
                if (null != objTemp)
                {
                    returnValue = Convert.ToInt32(objTemp);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Fills scoresWeight, responsibilities, winningAttributes, characters and their child
        /// fields with slider statements, in that order, and caches the merged item lists in
        /// session for the save methods. One try covers the whole method, so an exception stops the
        /// build and leaves the later fields as they were.
        /// </summary>
        public void BuildSearchResult(int positionSid, string lingo)
        {
            try
            {
                ArrayList arrListPositionSearchRating = null;
                // double.MinValue marks a section that BuildPercentOfAll did not set, and such a
                // value is formatted into the script as it stands.
                double goalPercentage = double.MinValue;
                double respPercenatge = double.MinValue;
                double charecterPercentage = double.MinValue;
                double winningAttributePercenatge = double.MinValue;

                table_closingtag = ShowGenericGrid(table_rtag);

                // On first load the percentages come from PositionSearchType rows in the database.
                // On a postback they come from the session values stored at that first load.
                BuildPercentOfAll(positionSid, ref goalPercentage, ref respPercenatge, ref charecterPercentage, ref winningAttributePercenatge);

                // One rating list is shared by the three merges below, and each merge picks its
                // rows by TypeDescription and OrderInList.
                arrListPositionSearchRating = CompanyDBUtil.RetrievePositionSearchRating(positionSid);

                StringBuilder scoreBuilder = new StringBuilder();
                // Slider statement layout used throughout: the section HTML in single quotes,
                // true, the percentage, SliderMathTypePercent, '0', the closing markup, the slider
                // name and true. The scores bar uses the fixed value 70 rather than a database
                // value.
                scoreBuilder.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '0','</tr>', 'responsibilities', true);"
                    , string.Format("{0}{1}", table_ltag, this.scores_tag), 70);

                scoresWeight = scoreBuilder.ToString();
                // Session.Add replaces any SCORES_BAR value left by an earlier request.
                Session.Add("SCORES_BAR", scoresWeight);

                StringBuilder builderResponsibilities = new StringBuilder();
                builderResponsibilities.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '0','</tr>', 'responsibilities', true);"
                    , string.Format("{0}{1}", table_ltag, this.responsibilities_tag), respPercenatge);

                responsibilities = builderResponsibilities.ToString();

                // GetResponsibilities returns a fresh list even on error, so the null check
                // passes. An empty list gives an empty childResponsibilities.
                ArrayList arrListResponsibilities = GetResponsibilities(positionSid, arrListPositionSearchRating, lingo);

                if (arrListResponsibilities != null)
                {
                    // Child index 1 and group 1 give slider names responsibility1child1,
                    // responsibility1child2 and so on, with the key '11'.
                    // UpdateResponsibilityWeights rebuilds the same names from
                    // responsibilitiesGroupIndex.
                    childResponsibilities = ShowResponsibilityChild(arrListResponsibilities, responsibilitiesGroupIndex, 1);
                    // The cached list fixes the item order that the next postback maps back onto
                    // these slider names.
                    Session.Add("RESPS_LIST", arrListResponsibilities);
                }
                StringBuilder builderWinningAttributes = new StringBuilder();
                builderWinningAttributes.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '0','</tr>', 'winningAttributes', true);"
                    , string.Format("{0}{1}", table_ltag, this.winningAttributes_tag), winningAttributePercenatge);

                winningAttributes = builderWinningAttributes.ToString();

                ArrayList arrListWinningAttributes = GetWinningAttributes(positionSid, arrListPositionSearchRating, lingo);
                if (arrListWinningAttributes != null)
                {
                    // An empty list leaves childWinningAttributes at its empty default, but the
                    // empty list is still cached.
                    if (arrListWinningAttributes.Count > 0)
                    {
                        // Child index 1 and group 3 give names winningAttribute1child1 and up,
                        // with key '13', matching the names UpdateWinningAttributeWeights looks
                        // up.
                        childWinningAttributes = ShowWinningAttributeChild(arrListWinningAttributes, 1, 3);
                    }
                    Session.Add("WINN_ATTRIBUTES_LIST", arrListWinningAttributes);
                }

                StringBuilder builderCharacters = new StringBuilder();
                builderCharacters.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '0','</tr>', 'characters', true);"
                    , string.Format("{0}{1}", table_ltag, this.characters_tag), charecterPercentage);
                characters = builderCharacters.ToString();

                ArrayList arrListCharacters = GetCharacteristics(positionSid, arrListPositionSearchRating, lingo);

                if (arrListCharacters != null)
                {
                    if (arrListCharacters.Count >= 1)
                    {
                        // Child index 1 and group 2 give names character1child1 and up, with key
                        // '12', matching the names UpdateCharacterWeights looks up.
                        childCharacters = ShowCharacterChild(arrListCharacters, 1, 2);
                    }
                    // Cached under RATINGLIST, the key SaveCharacterWeights reads.
                    Session.Add("RATINGLIST", arrListCharacters);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Wraps a non-empty markup fragment in a row whose div starts with display:none. It emits
        /// the row as an entry with false flags and empty value fields, so the entry carries markup
        /// only. An empty tag gives an empty string.
        /// </summary>
        private string ShowButton(string buttonTag)
        {
            if (buttonTag.Length == 0) return "";

            buttonTag = string.Format("<tr><td style=padding=2px colspan=4><div id=#Idx style=display:none;><table width=100%><TBODY>{0}</TBODY></table></div></td></tr>", buttonTag);
            return string.Format(@"SliderArrays[i++] = new Array (ii++,'{0}',false,'','', '','', '', false);", buttonTag);
        }

        /// <summary>
        /// Builds the same markup-only entry as ShowButton, but leaves the markup unwrapped.
        /// BuildSearchResult uses it for the closing tag.
        /// </summary>
        private string ShowGenericGrid(string htmlTag)
        {
            if (htmlTag.Length == 0) return "";

            return string.Format(@"SliderArrays[i++] = new Array (ii++,'{0}',false,'','', '','', '', false);", htmlTag);
        }

        /// <summary>
        /// Emits one slider statement per responsibility. The first statement carries the localized
        /// column header, and the last closes the nested tables opened by firstTag. Slider number i
        /// + 1 is what UpdateResponsibilityWeights later maps back to list index i. A null list
        /// gives an empty string, and so does an empty one, since the loop never runs and the
        /// header is dropped.
        /// </summary>
        private string ShowResponsibilityChild(ArrayList arrListResponsibilities, short childResponsibilityIndex, short groupIndex)
        {
            if (arrListResponsibilities == null)
            {
                return string.Empty;
            }

            string backgroundColor = "";
            StringBuilder responsibilityBuilder = new StringBuilder();

            // Opens the hidden row and nested bordered table that the last item's closing markup
            // ends.
            string firstTag = string.Format("<tr><td style=padding=2px colspan=4><div id=#Idx style=display:none;><table width=100%><TBODY><tr><td><table border=1 cellspacing=0 cellpadding=2 width=100% bordercolor=#cccccc><tr>", childResponsibilityIndex);
            // The localized resource text is itself the format string. Its {0} to {3} receive the
            // percent, weight and lock header cells and firstTag, and its content decides how they
            // are laid out.
            string htmlTag = string.Format(this.GetLocalResourceObject("Responsibilities.Text").ToString(), table_percentage_tag, table_weight_tag, table_lock_tag_1, firstTag);

            for (int i = 0; i < arrListResponsibilities.Count; i++)
            {
                Brilabex.Admin.Biz.Entity.RankingDisplayResponsibilities displayResponsibilities
                    = (Brilabex.Admin.Biz.Entity.RankingDisplayResponsibilities)arrListResponsibilities[i];

                backgroundColor = "#ffffff";

                // The description goes through SanitizeForJavaScript because it ends up inside a
                // single-quoted string in the script.
                htmlTag = string.Format("{0}<tr bgcolor={1}><td class=body_text>{2}</td>", htmlTag, backgroundColor
                    , SanitizeForJavaScript(displayResponsibilities.Description));


                // Only the last item gets the long closing markup, so the nested tables close
                // after the final row.
                if (i + 1 < arrListResponsibilities.Count)
                {
                    // Example: childResponsibilityIndex 1, groupIndex 1 and the second of three
                    // items give key '11', closing '</tr>' and name 'responsibility1child2', with
                    // the item's Percentage as the slider value.
                    responsibilityBuilder.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '{3}{5}','{2}', 'responsibility{3}child{4}', false);"
                        , htmlTag, displayResponsibilities.Percentage, "</tr>", childResponsibilityIndex, i + 1, groupIndex);
                }
                else
                {
                    responsibilityBuilder.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '{3}{5}','{2}', 'responsibility{3}child{4}', false);"
                        , htmlTag, displayResponsibilities.Percentage, "</tr></table></td></tr></TBODY></table></div></td></tr>", childResponsibilityIndex, i + 1, groupIndex);
                }

                // Cleared so only the first statement carries the header markup.
                htmlTag = "";
            }

            return responsibilityBuilder.ToString();
        }

        /// <summary>
        /// Same scheme as ShowResponsibilityChild, applied to winning attributes, with names such
        /// as winningAttribute1child2. BuildSearchResult calls it only for a non-empty list.
        /// </summary>
        private string ShowWinningAttributeChild(ArrayList arrListWinningAttributes, short childWinningAttributeIndex, short groupIndex)
        {
            if (arrListWinningAttributes == null)
            {
                return string.Empty;
            }

            string backgroundColor = "";
            StringBuilder winningAttributeBuilder = new StringBuilder();

            string firstTag = string.Format("<tr><td style=padding=2px colspan=4><div id=#Idx style=display:none;><table width=100%><TBODY><tr><td><table border=1 cellspacing=0 cellpadding=2 width=100% bordercolor=#cccccc><tr>", childWinningAttributeIndex);
            // The header format string comes from the local resource key 'Winning
            // Attributes.Text', which contains a space, and is filled as in
            // ShowResponsibilityChild.
            string htmlTag = string.Format(this.GetLocalResourceObject("Winning Attributes.Text").ToString(), table_percentage_tag, table_weight_tag, table_lock_tag_1, firstTag);

            for (int i = 0; i < arrListWinningAttributes.Count; i++)
            {
                Brilabex.Admin.Biz.Entity.RankingDisplayWinningAttributes displayWinningAttributes
                    = (Brilabex.Admin.Biz.Entity.RankingDisplayWinningAttributes)arrListWinningAttributes[i];

                backgroundColor = "#ffffff";

                htmlTag = string.Format("{0}<tr bgcolor={1}><td class=body_text>{2}</td>", htmlTag, backgroundColor
                    , SanitizeForJavaScript(displayWinningAttributes.Description));


                // The last item closes the nested tables and the rest end with '</tr>'. With child
                // index 1 and group 3, the key is '13'.
                if (i + 1 < arrListWinningAttributes.Count)
                {
                    winningAttributeBuilder.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '{3}{5}','{2}', 'winningAttribute{3}child{4}', false);"
                        , htmlTag, displayWinningAttributes.Percentage, "</tr>", childWinningAttributeIndex, i + 1, groupIndex);
                }
                else
                {
                    winningAttributeBuilder.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '{3}{5}','{2}', 'winningAttribute{3}child{4}', false);"
                        , htmlTag, displayWinningAttributes.Percentage, "</tr></table></td></tr></TBODY></table></div></td></tr>", childWinningAttributeIndex, i + 1, groupIndex);
                }

                htmlTag = "";
            }

            return winningAttributeBuilder.ToString();

        }
        /// <summary>
        /// Same scheme as ShowResponsibilityChild, applied to characteristics, with names such as
        /// character1child2 and, from BuildSearchResult, key '12'.
        /// </summary>
        private string ShowCharacterChild(ArrayList arrListChracteristics, short childCharacterIndex, short groupIndex)
        {
            if (arrListChracteristics == null)
            {
                return string.Empty;
            }

            string backgroundColor = "";
            StringBuilder characterBuilder = new StringBuilder();

            string firstTag = string.Format("<tr><td style=padding=2px colspan=4><div id=#Idx style=display:none;><table width=100%><TBODY><tr><td><table border=1 cellspacing=0 cellpadding=2 width=100% bordercolor=#cccccc><tr>", childCharacterIndex);
            // The header format string comes from the local resource Characters.Text and is filled
            // as in ShowResponsibilityChild.
            string htmlTag = string.Format(this.GetLocalResourceObject("Characters.Text").ToString(), table_percentage_tag, table_weight_tag, table_lock_tag_1, firstTag);

            for (int i = 0; i < arrListChracteristics.Count; i++)
            {
                Brilabex.Admin.Biz.Entity.RankingDisplayCharacteristics displayCharacteristics
                    = (Brilabex.Admin.Biz.Entity.RankingDisplayCharacteristics)arrListChracteristics[i];

                backgroundColor = "#ffffff";

                htmlTag = string.Format("{0}<tr bgcolor={1}><td class=body_text>{2}</td>", htmlTag, backgroundColor
                    , SanitizeForJavaScript(displayCharacteristics.Description));


                if (i + 1 < arrListChracteristics.Count)
                {
                    characterBuilder.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '{3}{5}','{2}', 'character{3}child{4}', false);"
                        , htmlTag, displayCharacteristics.Percentage, "</tr>", childCharacterIndex, i + 1, groupIndex);
                }
                else
                {
                    characterBuilder.AppendFormat(@"SliderArrays[i++] = new Array (ii++,'{0}',true,{1},SliderMathTypePercent, '{3}{5}','{2}', 'character{3}child{4}', false);"
                        , htmlTag, displayCharacteristics.Percentage, "</tr></table></td></tr></TBODY></table></div></td></tr>", childCharacterIndex, i + 1, groupIndex);
                }

                htmlTag = "";
            }

            return characterBuilder.ToString();

        }

        /// <summary>
        /// Looks up one posted slider value in weightValues, which holds name=value pairs joined by
        /// '@'. Returns an empty string when the field is empty and "0" when the name is absent.
        /// Otherwise it returns the raw text, which the caller converts.
        /// </summary>
        private string WeightValuePair(string pattern)
        {
            if (weightValues.Value.Length == 0) return string.Empty;

            pattern = string.Format("{0}=", pattern);

            int pStart = weightValues.Value.IndexOf(pattern);
            // An absent name counts as weight 0, so an item with no posted slider is saved as 0.
            if (pStart == -1) return "0";

            // The last pair has no trailing '@', so its value runs to the end of the field.
            int pEnd = weightValues.Value.IndexOf("@", pStart);
            if (pEnd == -1)
            {
                pEnd = weightValues.Value.Length;
            }

            // Example: field 'responsibility1child1=40@responsibility1child2=60' with pattern
            // 'responsibility1child2' puts pStart at the second pair and pEnd at the end. The
            // slice is 'responsibility1child2=60', and removing the prefix leaves '60'.
            string value = weightValues.Value.Substring(pStart, pEnd - pStart).Replace(pattern, "");

            return value;
        }

        /// <summary>
        /// This function updates the responsibility Weightages.
        /// </summary>
        public void SaveResponsibilityWeights()
        {
            try
            {
                ArrayList searchResults = null;
                // Reads the list cached by the previous BuildSearchResult. When it is missing,
                // nothing is saved.
                searchResults = (ArrayList)Session["RESPS_LIST"];

                if (null != searchResults)
                {
                    UpdateResponsibilityWeights(searchResults);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Writes one PositionSearchRating per cached item, taking its weight from the slider named
        /// responsibility1child{i+1} and its Sid and order from the item. The loop sits in one try,
        /// so a failure stops the remaining items, and earlier update calls are not undone.
        /// </summary>
        private void UpdateResponsibilityWeights(ArrayList updatedRatingList)
        {
            try
            {
                for (int i = 0; i < updatedRatingList.Count; i++)
                {
                    PositionSearchRating positionSearchRating = new PositionSearchRating();

                    Brilabex.Admin.Biz.Entity.RankingDisplayResponsibilities displayResponsibilities
                        = (Brilabex.Admin.Biz.Entity.RankingDisplayResponsibilities)updatedRatingList[i];

                    string pattern = string.Format("responsibility{0}child{1}", responsibilitiesGroupIndex, i + 1);
                    // An empty weightValues field makes this an empty string. Convert.ToInt32 then
                    // rejects it, which stops the loop at the first item.
                    string value = WeightValuePair(pattern);

                    positionSearchRating.RespWeightage = Convert.ToInt32(value);

                    positionSearchRating.Sid = displayResponsibilities.Sid;
                    // Srno holds the OrderInList of the rating matched in GetResponsibilities.
                    positionSearchRating.OrderInList = (short)displayResponsibilities.Srno;

                    CompanyDBUtil.UpdatePositionSearchRating(positionSearchRating);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Character counterpart of SaveResponsibilityWeights, reading the RATINGLIST cache.
        /// </summary>
        public void SaveCharacterWeights()
        {
            try
            {
                ArrayList searchResults = null;
                searchResults = (ArrayList)Session["RATINGLIST"];

                if (null != searchResults)
                {
                    UpdateCharacterWeights(searchResults);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Works like UpdateResponsibilityWeights, applied to characteristics. The literal 1 in the
        /// name matches the child index BuildSearchResult passes to ShowCharacterChild.
        /// </summary>
        private void UpdateCharacterWeights(ArrayList updatedRatingList)
        {
            try
            {
                for (int i = 0; i < updatedRatingList.Count; i++)
                {
                    PositionSearchRating positionSearchRating = new PositionSearchRating();

                    Brilabex.Admin.Biz.Entity.RankingDisplayCharacteristics displayCharacteristics
                        = (Brilabex.Admin.Biz.Entity.RankingDisplayCharacteristics)updatedRatingList[i];

                    string pattern = string.Format("character{0}child{1}", 1, i + 1);
                    string value = WeightValuePair(pattern);

                    // Characteristic weights are also stored in RespWeightage, the field
                    // GetCharacteristics reads back as Percentage.
                    positionSearchRating.RespWeightage = Convert.ToInt32(value);

                    positionSearchRating.Sid = displayCharacteristics.Sid;
                    positionSearchRating.OrderInList = displayCharacteristics.OrderInList;

                    CompanyDBUtil.UpdatePositionSearchRating(positionSearchRating);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Winning-attribute counterpart of SaveResponsibilityWeights, reading the
        /// WINN_ATTRIBUTES_LIST cache.
        /// </summary>
        public void SaveWinningAttributeWeights()
        {
            try
            {
                ArrayList searchResults = null;
                searchResults = (ArrayList)Session["WINN_ATTRIBUTES_LIST"];

                if (null != searchResults)
                {
                    UpdateWinningAttributeWeights(searchResults);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Works like UpdateResponsibilityWeights, applied to winning attributes, and takes
        /// OrderInList straight from the display item.
        /// </summary>
        private void UpdateWinningAttributeWeights(ArrayList updatedRatingList)
        {
            try
            {
                for (int i = 0; i < updatedRatingList.Count; i++)
                {
                    PositionSearchRating positionSearchRating = new PositionSearchRating();

                    Brilabex.Admin.Biz.Entity.RankingDisplayWinningAttributes displayWinningAttrributes
                        = (Brilabex.Admin.Biz.Entity.RankingDisplayWinningAttributes)updatedRatingList[i];

                    // The literal 1 matches the child index given to ShowWinningAttributeChild, so
                    // item i reads winningAttribute1child{i+1}.
                    string pattern = string.Format("winningAttribute{0}child{1}", 1, i + 1);
                    string value = WeightValuePair(pattern);

                    positionSearchRating.RespWeightage = Convert.ToInt32(value);

                    positionSearchRating.Sid = displayWinningAttrributes.Sid;
                    positionSearchRating.OrderInList = displayWinningAttrributes.OrderInList;

                    CompanyDBUtil.UpdatePositionSearchRating(positionSearchRating);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void BuildPercentOfAll(int positionSid, ref double goalPercentage, ref double responsiblityPercentage, ref double characterPercentage, ref double winningAttributePercentage)
        {
            try
            {
                if (IsPostBack)
                {

                    goalPercentage = Convert.ToDouble(Session[GOAL_PERCENTAGE]);
                    responsiblityPercentage = Convert.ToDouble(Session[RESP_PERCENTAGE]);
                    characterPercentage = Convert.ToDouble(Session[CHAR_PERCENTAGE]);
                    winningAttributePercentage = Convert.ToDouble(Session[WINATTRIB_PERCENTAGE]);

                }
                else
                {
                    ArrayList arrListPositionSearchType = null;

                    arrListPositionSearchType = CompanyDBUtil.RetrievePositionSearchType(positionSid);

                    if (arrListPositionSearchType != null)
                    {
                        for (int i = 0; i < arrListPositionSearchType.Count; i++)
                        {
                            Brilabex.Admin.Biz.Entity.PositionSearchType positionSearchType = null;

                            positionSearchType = (Brilabex.Admin.Biz.Entity.PositionSearchType)arrListPositionSearchType[i];

                            // Descriptions are matched exactly against the public constants, and
                            // rows with other text are skipped.
                            if (positionSearchType.Description == GOALS)
                            {
                                goalPercentage = Convert.ToDouble(positionSearchType.MatchValue);
                                Session.Add(GOAL_PERCENTAGE, positionSearchType.MatchValue);
                            }
                            else if (positionSearchType.Description == RESPONSIBILITITES)
                            {
                                responsiblityPercentage = Convert.ToDouble(positionSearchType.MatchValue);
                                Session.Add(RESP_PERCENTAGE, positionSearchType.MatchValue);
                            }
                            else if (positionSearchType.Description == CHARACTERISTICS)
                            {
                                characterPercentage = Convert.ToDouble(positionSearchType.MatchValue);
                                Session.Add(CHAR_PERCENTAGE, positionSearchType.MatchValue);
                            }
                            else if (positionSearchType.Description == WINNINGATTRIBUTES)
                            {
                                winningAttributePercentage = Convert.ToDouble(positionSearchType.MatchValue);
                                Session.Add(WINATTRIB_PERCENTAGE, positionSearchType.MatchValue);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent hooks Page_Load to Load before base.OnInit runs the rest of the
        /// initialization.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        #region Page Load Event Handler

        //To Get Details based on different parameters
        //This Method is created to get Characteristics list
        public ArrayList GetCharacteristics(int positionSid, ArrayList positionSearchRating, string lingo)
        {
            // Merges the position's characteristics with their ratings. Each item becomes a
            // RankingDisplayCharacteristics with the item's strength as description. It takes
            // weight, Sid and order from the first rating of type CHARACTERISTICS whose
            // OrderInList equals the item's placeInList, and unmatched items keep the entity
            // defaults. A null rating list throws on Count inside the try, and the list built so
            // far is returned.
            ArrayList arrListCharacters = null;
            ArrayList arrListRatingCharacteristics = new ArrayList();

            try
            {
                arrListCharacters = CompanyDBUtil.RetrievePositionCharacter(positionSid, lingo);

                if (arrListCharacters != null)
                {
                    for (int i = 0; i < arrListCharacters.Count; i++)
                    {
                        Brilabex.Admin.Biz.Entity.PositionCharacter character = null;
                        Brilabex.Admin.Biz.Entity.PositionSearchRating positionSearchRtn = null;
                        character = (Brilabex.Admin.Biz.Entity.PositionCharacter)arrListCharacters[i];

                        // get weight for particular resposibility
                        // if found, bind values to display object
                        // else set weightage to 0.

                        Brilabex.Admin.Biz.Entity.RankingDisplayCharacteristics displayCharacteristics = new Brilabex.Admin.Biz.Entity.RankingDisplayCharacteristics();
                        displayCharacteristics.Description = character.strength;

                        // Scans every rating for each item, so the cost is items times ratings.
                        // The break keeps the first match when several ratings share an order.
                        for (int j = 0; j < positionSearchRating.Count; j++)
                        {
                            positionSearchRtn = (Brilabex.Admin.Biz.Entity.PositionSearchRating)positionSearchRating[j];

                            if (positionSearchRtn.TypeDescription == CHARACTERISTICS
                                && positionSearchRtn.OrderInList == character.placeInList)
                            {
                                displayCharacteristics.Percentage = positionSearchRtn.RespWeightage;
                                displayCharacteristics.Sid = positionSearchRtn.Sid;
                                displayCharacteristics.OrderInList = positionSearchRtn.OrderInList;
                                break;
                            }
                        }

                        arrListRatingCharacteristics.Add(displayCharacteristics);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            // Runs after the catch, so the raw retrieved list is stored in the company session
            // even when the merge failed. It is null only when the retrieval itself threw.
            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CHARACTERISTICS", Session, arrListCharacters);
            return arrListRatingCharacteristics;
        }

        //To Get Details based on different parameters
        //This Method is created to get Winning Attributes list
        public ArrayList GetWinningAttributes(int positionSid, ArrayList positionSearchRating, string lingo)
        {
            // Same merge as GetCharacteristics, applied to winning attributes. It uses
            // WinningAttributesSidDescription as description and matches ratings of type
            // WINNINGATTRIBUTES on the item's OrderInList.
            ArrayList arrListWinningAttribute = null;
            ArrayList arrlistDisplayWinningAttributes = new ArrayList();

            try
            {
                arrListWinningAttribute = CompanyDBUtil.RetrievePositionWinningAttributes(positionSid, lingo);

                if (arrListWinningAttribute != null)
                {
                    for (int i = 0; i < arrListWinningAttribute.Count; i++)
                    {
                        Brilabex.Admin.Biz.Entity.PositionWinningAttributes winningAttribute = null;
                        Brilabex.Admin.Biz.Entity.PositionSearchRating positionSearchRtn = null;
                        winningAttribute = (Brilabex.Admin.Biz.Entity.PositionWinningAttributes)arrListWinningAttribute[i];

                        // get weight for particular resposibility
                        // if found, bind values to display object
                        // else set weightage to 0.

                        Brilabex.Admin.Biz.Entity.RankingDisplayWinningAttributes displayWinningAttribute = new Brilabex.Admin.Biz.Entity.RankingDisplayWinningAttributes();
                        displayWinningAttribute.Description = winningAttribute.WinningAttributesSidDescription;

                        for (int j = 0; j < positionSearchRating.Count; j++)
                        {
                            positionSearchRtn = (Brilabex.Admin.Biz.Entity.PositionSearchRating)positionSearchRating[j];

                            if (positionSearchRtn.TypeDescription == WINNINGATTRIBUTES
                                && positionSearchRtn.OrderInList == winningAttribute.OrderInList)
                            {
                                displayWinningAttribute.Percentage = positionSearchRtn.RespWeightage;
                                displayWinningAttribute.Sid = positionSearchRtn.Sid;
                                displayWinningAttribute.OrderInList = positionSearchRtn.OrderInList;
                                break;
                            }
                        }

                        arrlistDisplayWinningAttributes.Add(displayWinningAttribute);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            // Stores the raw retrieved list under WINN_ATTRUBUTES, whatever the outcome of the
            // merge.
            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("WINN_ATTRUBUTES", Session, arrListWinningAttribute);
            return arrlistDisplayWinningAttributes;
        }

        //To Get Details based on different parameters
        //This Method is created to get Resposibilities list
        public ArrayList GetResponsibilities(int positionSid, ArrayList positionSearchRating, string lingo)
        {
            // Merges responsibilities with ratings like GetCharacteristics, but accepts a rating
            // of type RESPONSIBILITITES or GOALS whose order equals the item's PlaceInList.
            // Whichever comes first in the rating list wins, and its order is stored in Srno. This
            // method stores nothing in session itself.
            ArrayList arrListResponsibilities = null;
            ArrayList arrListDisplayResponsibilities = new ArrayList();

            try
            {
                arrListResponsibilities = CompanyDBUtil.retrievePositionResponsibilities(positionSid, lingo);

                if (arrListResponsibilities != null)
                {
                    for (int i = 0; i < arrListResponsibilities.Count; i++)
                    {
                        Brilabex.Admin.Biz.Entity.PositionResponsibilities responsibilities = null;
                        Brilabex.Admin.Biz.Entity.PositionSearchRating positionSearchRtn = null;
                        responsibilities = (Brilabex.Admin.Biz.Entity.PositionResponsibilities)arrListResponsibilities[i];
                        int positionObjSid = responsibilities.PosObjSid;


                        // get weight for particular resposibility
                        // if found, bind values to display object
                        // else set weightage to 0.

                        Brilabex.Admin.Biz.Entity.RankingDisplayResponsibilities displayResponsibilities = new Brilabex.Admin.Biz.Entity.RankingDisplayResponsibilities();
                        displayResponsibilities.Description = responsibilities.ResponsibilitySidDescription;


                        for (int j = 0; j < positionSearchRating.Count; j++)
                        {
                            positionSearchRtn = (Brilabex.Admin.Biz.Entity.PositionSearchRating)positionSearchRating[j];

                            // Example: for an item with PlaceInList 2, ratings ordered
                            // (Achievement, 2) then (Responsibility, 2) give the Achievement row's
                            // weight, because the scan stops at the first match.
                            if (positionSearchRtn.TypeDescription == RESPONSIBILITITES
                                && positionSearchRtn.OrderInList == responsibilities.PlaceInList)
                            {
                                displayResponsibilities.Percentage = positionSearchRtn.RespWeightage;
                                displayResponsibilities.Sid = positionSearchRtn.Sid;
                                displayResponsibilities.Srno = positionSearchRtn.OrderInList;
                                break;
                            }
                            // To get Goals along with Responsibilities
                            else if (positionSearchRtn.TypeDescription == GOALS
                                && positionSearchRtn.OrderInList == responsibilities.PlaceInList)
                            {
                                displayResponsibilities.Percentage = positionSearchRtn.RespWeightage;
                                displayResponsibilities.Sid = positionSearchRtn.Sid;
                                displayResponsibilities.Srno = positionSearchRtn.OrderInList;
                                break;
                            }
                        }

                        arrListDisplayResponsibilities.Add(displayResponsibilities);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            // Returned even after an error, holding only the items merged before it.
            return arrListDisplayResponsibilities;
        }

        private void btnSummriseResp_ServerClick(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Saves the section percentages posted in weightValues under the names goals,
        /// winningAttributes, responsibilities and characters, in that order. It writes one
        /// PositionSearchType per section for the dashboard position and mirrors each value into
        /// the session key BuildPercentOfAll reads on postback. The loop runs in one try, so a
        /// failing section stops those after it while earlier ones stay saved.
        /// </summary>
        public void updatePositionSearchType()
        {
            try
            {
                PositionSearchType positionSearchType = null;
                int positionSid = GetDashBoardPositionSidFromSession();
                string value = "";

                for (int i = 0; i < 4; i++)
                {
                    positionSearchType = new PositionSearchType();
                    switch (i)
                    {
                        case 0:
                            positionSearchType.Description = GOALS;

                            value = WeightValuePair("goals");

                            // Convert.ToInt16 throws on an empty string and on values outside
                            // -32768 to 32767. A name missing from the field arrives as "0".
                            positionSearchType.MatchValue = Convert.ToInt16(value);
                            positionSearchType.JobPositionId = positionSid;
                            CompanyDBUtil.UpdatePositionSearchType(positionSearchType);
                            Session[GOAL_PERCENTAGE] = positionSearchType.MatchValue;
                            break;

                        case 1:
                            positionSearchType.Description = WINNINGATTRIBUTES;

                            value = WeightValuePair("winningAttributes");

                            positionSearchType.MatchValue = Convert.ToInt16(value);

                            positionSearchType.MatchValue = Convert.ToInt16(value);
                            positionSearchType.JobPositionId = positionSid;
                            CompanyDBUtil.UpdatePositionSearchType(positionSearchType);
                            Session[WINATTRIB_PERCENTAGE] = positionSearchType.MatchValue;
                            break;

                        case 2:
                            positionSearchType.Description = RESPONSIBILITITES;

                            value = WeightValuePair("responsibilities");

                            positionSearchType.MatchValue = Convert.ToInt16(value);
                            positionSearchType.JobPositionId = positionSid;
                            CompanyDBUtil.UpdatePositionSearchType(positionSearchType);
                            Session[RESP_PERCENTAGE] = positionSearchType.MatchValue;
                            break;

                        case 3:
                            positionSearchType.Description = CHARACTERISTICS;

                            value = WeightValuePair("characters");

                            positionSearchType.MatchValue = Convert.ToInt16(value);
                            positionSearchType.JobPositionId = positionSid;
                            CompanyDBUtil.UpdatePositionSearchType(positionSearchType);
                            Session[CHAR_PERCENTAGE] = positionSearchType.MatchValue;
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Makes text fit inside a single-quoted JavaScript string in the generated script. It
        /// HTML-encodes the text first, then escapes backslash, apostrophe, carriage return, line
        /// feed and the two Unicode separators that older JavaScript treats as line ends.
        /// </summary>
        private string SanitizeForJavaScript(string str)
        {
            string encoded = HttpUtility.HtmlEncode(str);
            // Backslashes are doubled first. Done later, the backslashes added before quotes and
            // newlines would be doubled too. Example: a\b becomes a\\b.
            return encoded.Replace("\\", "\\\\")
                .Replace("'", "\\'")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028")
                .Replace("\u2029", "\\u2029");
        }
        #endregion
    }
}
