/*
 * Shows up to three goals of a position as editable HTML tables of percentages, derives a score
 * for each responsibility, ranks the five highest scores into a prioritized summary with relative
 * weights, and saves the result. All working data is the session list under "GOAL" of
 * PositionObjectives, whose ObjectiveResp lists hold PositionResponsibilities.
 * RenderGoalsAndResponsibilities writes the goal tables into the strResponseFinal fields and
 * passes the scores it collects to RenderSummaryResponsibilities, which ranks them through
 * GetPrioritizeResponsibilities and stores the summary string and weights back in session. On a
 * postback, Page_Load runs the server validator first; the Recalculate and Save buttons then copy
 * the posted text boxes into the session objects with ReCalculate and render again. Save also
 * writes the goals, summary and weights through CompanyDBUtil and emits a script that reloads the
 * opener window and closes this one.
 */
namespace UI.UserControls
{
    #region Using..
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Collections;
    using System.Text;
    using System.ComponentModel;
    using Brilabex.Admin.Biz.Entity;
    using BrilaBex.CommonClasses;
    using BrilaBex.DBUtils;

    #endregion

    /// <summary>
    /// This class is used for recalculating the goals and Responsibility
    /// </summary>
    public class ModifyResponsibilities : System.Web.UI.UserControl{ 
    #region Intialize the control variable.

    /// <summary>
    /// Finished HTML for the Goal 1, Goal 2 and Goal 3 tables and for the prioritized summary
    /// table, in that order. Each stays empty until a render assigns it. The second and third are
    /// reset to empty when fewer than two or three goals exist.
    /// </summary>
    protected string strResponseFinal = string.Empty;
    protected string strResponseFinal1 = string.Empty;
    protected string strResponseFinal2 = string.Empty;
    protected string strResponseFinal3 = string.Empty;
    /// <summary>
    /// One builder per table, matching the four strResponseFinal fields. Each is recreated at the
    /// start of its table's build, so HTML from an earlier render in the same request is not
    /// carried over.
    /// </summary>
    private System.Text.StringBuilder  strBuildResponse =null;
    private System.Text.StringBuilder  strBuildResponse1=null;
    private System.Text.StringBuilder  strBuildResponse2=null;
    private System.Text.StringBuilder  strBuildResponse3=null;
    /// <summary>
    /// Summary text built as "Sid#Responsibility***" per ranked entry. As a field it keeps growing
    /// across render calls within one request, because RenderSummaryResponsibilities appends to it
    /// without clearing it first.
    /// </summary>
    private string strData = null;
    /// <summary>
    /// After a render this holds the ranked PrioritizeResponsibilities list; SaveNClose_Click later
    /// reassigns it to the list of weights read from session under "PRIORITIZED_RESP".
    /// </summary>
    private ArrayList arrListPriorResponse=null;


    #endregion
    /// <summary>
    /// THis class is for displaying data in the table
    /// </summary>
    public class RankingDisplayResponsibilities
    {
        /// <summary>
        /// Plain holder of a label and decimal score, filled by GetResponsibilitiesGoal1 as sample
        /// data.
        /// </summary>
        private string responsibility;
        private decimal score;
        public string Responsibility
        {
            get
            {
                return responsibility;
            }
            set
            {
                responsibility = value;
            }
        }
        public decimal Score
        {
            get
            {
                return score;
            }
            set
            {
                score = value;
            }
        }
    }
    /// <summary>
    /// Same shape as RankingDisplayResponsibilities; GetResponsibilitiesGoal2 fills it.
    /// </summary>
    public class RankingDisplayResponsibilities2
    {
        private string responsibility;
        private decimal score;
        public string Responsibility
        {
            get
            {
                return responsibility;
            }
            set
            {
                responsibility = value;
            }
        }
        public decimal Score
        {
            get
            {
                return score;
            }
            set
            {
                score = value;
            }
        }
    }
    /// <summary>
    /// Same shape again; GetResponsibilitiesGoal3 fills it.
    /// </summary>
    public class RankingDisplayResponsibilities3
    {
        private string responsibility;
        private decimal score;
        public string Responsibility
        {
            get
            {
                return responsibility;
            }
            set
            {
                responsibility = value;
            }
        }
        public decimal Score
        {
            get
            {
                return score;
            }
            set
            {
                score = value;
            }
        }
    }
    /// <summary>
    /// One ranked row of the summary table, built by GetPrioritizeResponsibilities from a
    /// PositionResponsibilities. TotalScore must be set before Relativeweight is read, because the
    /// weight is computed from it on every get.
    /// </summary>
    public class PrioritizeResponsibilities
    {
        private int sid;
        private string responsibility;
        private double score;
        /// <summary>
        /// The setter of Relativeweight writes this field, but the getter never reads it, so an
        /// assigned weight has no effect on what is returned.
        /// </summary>
        private double relativeweight;
        private double totalScore;
        public int Sid
        {
            get
            {
                return sid;
            }
            set
            {
                sid = value;
            }
        }
        public string Responsibility
        {
            get
            {
                return responsibility;
            }
            set
            {
                responsibility = value;
            }
        }
        public double Score
        {
            get
            {
                return score;
            }
            set
            {
                score = value;
            }
        }
        public double Relativeweight
        {
            get
            {
                // Share of this score in the total, as a percentage: a score of 20 with a total of
                // 80 gives 25. Because these are doubles, a TotalScore of 0 yields NaN or infinity
                // rather than an exception.
                return score/totalScore*100;
            }
            set
            {
                relativeweight =value;
            }
        }
        /// <summary>
        /// Sum of every score in the ranked list; GetPrioritizeResponsibilities copies the same sum
        /// into each entry.
        /// </summary>
        public double TotalScore
        {
            get
            {
                return totalScore;
            }
            set
            {
                totalScore = value;
            }
        }


    }
        #region Control Variables
        /// <summary>
        /// Server controls declared in the markup; their events are wired in InitializeComponent.
        /// </summary>
        protected System.Web.UI.WebControls.Button btnRecalculate;
        protected System.Web.UI.WebControls.CustomValidator goalsTotalValidator;
        protected System.Web.UI.WebControls.Button SaveNClose;
        #endregion


        #region Result loaded data

        /// <summary>
        /// This method is used for rendering the start
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // First request: the tables are built from the values already stored in the session
            // goals.
            if (!IsPostBack)
            {
                RenderGoalsAndResponsibilities();
            }
            else
            {

                // Load runs before the button click events, so validating here runs
                // goalsTotalValidator_ServerValidate early. The click handlers can then test
                // IsValid and skip their work on bad input.
                Page.Validate();
                           if (!Page.IsValid)
                {
                    // On invalid input no click handler renders, so the tables are built here.
                    // Each text box echoes the posted value, while the scores still come from the
                    // unchanged session objects. A valid postback leaves rendering to the button
                    // handlers.
                    RenderGoalsAndResponsibilities();
                }

            }

        }
        /// <summary>
        /// Event wiring in InitializeComponent has to happen before base.OnInit so the Load handler
        /// is attached before the Load event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
        #region Web Form Designer generated code
        /// <summary>
        /// This method is used for inilaizing the components
        /// </summary>
        private void InitializeComponent()
        {    
                this.btnRecalculate.Click += new System.EventHandler(this.btnRecalculate_Click);        
           
            this.SaveNClose.Click += new System.EventHandler(this.SaveNClose_Click);
            this.goalsTotalValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.goalsTotalValidator_ServerValidate);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        #endregion
        #region Test data
        /// <summary>
        /// This method returns the responsibility for goal1
        /// </summary>
        /// <returns></returns>
        public ArrayList GetResponsibilitiesGoal1()
        {

            // Fixed sample of five rows whose labels end in 0 to 4.
            ArrayList arrListResult = new ArrayList();
            for (int intCounter = 0; intCounter < 5; intCounter++)
            {
                RankingDisplayResponsibilities objRankingResponsibilities = new RankingDisplayResponsibilities();
                objRankingResponsibilities.Responsibility = "Responsibilities for Goal1 " + intCounter.ToString();
                // Score is 10.22 times the position plus one: 10.22, 20.44, 30.66, 40.88, 51.1.
                objRankingResponsibilities.Score = Convert.ToDecimal(10.22 * (intCounter + 1));
                arrListResult.Add(objRankingResponsibilities);
            }
            return arrListResult;
        }
        /// <summary>
        /// This method is used for returns the data for responsibilities for goal2
        /// </summary>
        /// <returns></returns>
        public ArrayList GetResponsibilitiesGoal2()
        {

            ArrayList arrListResult = new ArrayList();
            // Three sample rows only, scored 12.22, 24.44 and 36.66.
            for (int intCounter = 0; intCounter < 3; intCounter++)
            {
                RankingDisplayResponsibilities2 objRankingResponsibilities = new RankingDisplayResponsibilities2();
                objRankingResponsibilities.Responsibility = "Responsibilities for Goal2 " + intCounter.ToString();
                objRankingResponsibilities.Score = Convert.ToDecimal(12.22 * (intCounter + 1));
                arrListResult.Add(objRankingResponsibilities);
            }
            return arrListResult;

        }
        /// <summary>
        /// This method is used to return the data for responsibilities for goals3
        /// </summary>
        /// <returns></returns>
        public ArrayList GetResponsibilitiesGoal3()
        {
            ArrayList arrListResult = new ArrayList();
            // Five sample rows scored in steps of 15.22, from 15.22 up to 76.1.
            for (int intCounter = 0; intCounter < 5; intCounter++)
            {
                RankingDisplayResponsibilities3 objRankingResponsibilities = new RankingDisplayResponsibilities3();
                objRankingResponsibilities.Responsibility = "Responsibilities for Goal3 " + intCounter.ToString();
                objRankingResponsibilities.Score = Convert.ToDecimal(15.22 * (intCounter + 1));
                arrListResult.Add(objRankingResponsibilities);
            }
            return arrListResult;

        }
        #endregion
        #region Private methods

        /// <summary>
        /// THis method is used for insert data
        /// </summary>
        /// <param name="strData">String variable containing responsibilitySid</param>
        /// <returns></returns>
        private ArrayList InsertReponsibilitySummay(string strData)
        {
            // The position key passed to the insert is fixed at -1 rather than read from session
            // as SaveNClose_Click does.
            int intPositionSid= -1;

            ArrayList arrListPositionRes = null;

            // The third argument is the "Lingo" entry of the global "Resources" file; ToString
            // throws if that entry is missing.
            arrListPositionRes = BrilaBex.DBUtils.CompanyDBUtil.insertPositionResponsibilitySummary(strData, intPositionSid,GetGlobalResourceObject("Resources", "Lingo").ToString());
            return arrListPositionRes;

        }
        /// <summary>
        /// This method is used for prioritizing the responsibilities
        /// </summary>
        /// <param name="score"></param>
        /// <param name="totalResponsiblity"></param>
        /// <returns></returns>
        public ArrayList GetPrioritizeResponsibilities(ArrayList score, ArrayList totalResponsiblity)
        {
            // Picks at most five entries with the highest scores and turns them into ranked rows.
            // The score list must be sorted ascending, and each value must match the Score of some
            // item in totalResponsiblity.
            ArrayList arrListGetPriorities = new ArrayList();
            int count = 0;
            // Only the last five sorted scores are visited: with 7 scores the loop runs from index
            // 6 down to 2. With 5 or fewer scores every one is visited.
            if (score.Count > 5)
            {
                count = score.Count;
                count = count - 5;
            }
            else
            {
                count = 0;
            }
           
            double dblSum = 0;
            int intCounter = 0;
            // Clears the matched flag first so objects reused from an earlier call can be matched
            // again.
            for (; intCounter <= totalResponsiblity.Count - 1; intCounter++)
            {
                PositionResponsibilities objInput = (PositionResponsibilities)totalResponsiblity[intCounter];
                objInput.IsFind = false;
            }
            // Walks from the highest score down, so the result comes out in descending order of
            // score.
            for (int intPointer = score.Count- 1; intPointer >= count; intPointer--)
            {
                for (int intParentCounter = 0; intParentCounter <= totalResponsiblity.Count - 1; intParentCounter++)
                {
                    PositionResponsibilities objInput = (PositionResponsibilities)totalResponsiblity[intParentCounter];
                    double d2 = (double)score[intPointer];
                    double d1 = objInput.Score;
                    // Exact double comparison works because each Score and the matching list entry
                    // come from the same rounding expression in RenderGoalsAndResponsibilities.
                    if (d2 == d1)
                    {
                        // Handles equal scores: if two responsibilities both score 20, the first
                        // match is marked, and the next visit of 20 skips it and takes the other
                        // one. Without this the same row would appear twice.
                        if (objInput.IsFind) continue;
                        PrioritizeResponsibilities obPrioritizeResponsibilities = new PrioritizeResponsibilities();
                        obPrioritizeResponsibilities.Responsibility = objInput.ResponsibilitySidDescription;
                        obPrioritizeResponsibilities.Score = objInput.Score;
                        obPrioritizeResponsibilities.Sid = objInput.ResponsibilitySid;
                        objInput.IsFind = true;
                        // Running total of the chosen scores only, so the relative weights are
                        // shares of the top five, not of all scores.
                        dblSum += obPrioritizeResponsibilities.Score;
                        arrListGetPriorities.Add(obPrioritizeResponsibilities);
                        break;
                    }
                    
                }
                
            }
            // Every entry gets the same total. With scores 50, 40, 30, 20 and 10 the total is 150,
            // and the first entry's weight is 50/150*100 = 33.33.
            for (int intCounter2 = 0; intCounter2 < arrListGetPriorities.Count; intCounter2++)
            {
                PrioritizeResponsibilities prioritizeResponsibilities= (PrioritizeResponsibilities)arrListGetPriorities[intCounter2];
                prioritizeResponsibilities.TotalScore = dblSum;
            }
            return arrListGetPriorities;
        }
        /// <summary>
        /// This method is used for  Render GoalsAndResponsibilities
        /// </summary>
        private void RenderGoalsAndResponsibilities()
        {
            

            // Every table is driven from this session list; it is read again here, so values
            // written by ReCalculate in the same request are reflected.
            ArrayList arrListGoal = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL", Session);
            ArrayList arrListTotalscore = null;
            // Without a goal list nothing is built, and all four HTML fields keep whatever they
            // held before.
            if (null == arrListGoal)
            {
                return;

            }
            ArrayList arrListTotalResponsibilitySummary = null;
            // Goals are handled one block per index; only indexes 0, 1 and 2 are ever rendered or
            // scored, however many goals the list holds.
            int intCounter = arrListGoal.Count;
            strBuildResponse = new StringBuilder();
            PositionObjectives objPositionObjectives = null;
            ArrayList arrListPositionResponsibilities;
            PositionResponsibilities objPositionResponsibilities;
            string strTextBoxName;
            ArrayList arrListPositionObjectives;
            string strTextBoxName1;
            string strTextBoxName2;
            // Render Objectives of the selected job and display it in th UI by calculating individual score for
            //each responsibility
            if (intCounter > 0 && arrListGoal.Count >= 1)
            {
                #region testing
                // The first view fills the boxes from stored percentages. A postback echoes the
                // posted text instead, so rejected input is shown back to the user unchanged.
                if (!IsPostBack)
                {
                    objPositionObjectives = (PositionObjectives)arrListGoal[0];
                    strBuildResponse.Append("<table border=1 cellspacing=0 cellpadding=0 width=267 bgcolor=#ffff99 bordercolor=#ffffff>");
                    // The box name "goal1" is what ReCalculate and checkGoalPercentage read back
                    // on postback.
                    strBuildResponse.Append("<TR><TD bgcolor=#ffcc00 width=267 colspan=3><font face=verdana size=1>&nbsp;<b>Goal 1</b>&nbsp;<input type=text name=goal1 size=2 value=" + objPositionObjectives.Percentage + ">%<br>&nbsp;" + HttpUtility.HtmlEncode(objPositionObjectives.ObjectiveSidAchievement) + "</font></TD></TR>");
                    strBuildResponse.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");
                    arrListPositionResponsibilities = null;
                    arrListPositionResponsibilities = objPositionObjectives.ObjectiveResp;
                    if (null != arrListPositionResponsibilities)
                    {
                        for (int intInnerCounter = 0; intInnerCounter < arrListPositionResponsibilities.Count; intInnerCounter++)
                        {
                            objPositionResponsibilities = (PositionResponsibilities)arrListPositionResponsibilities[intInnerCounter];
                            strBuildResponse.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>" + HttpUtility.HtmlEncode(objPositionResponsibilities.ResponsibilitySidDescription) + "</font></td>");
                            // Box names run "goal1Res1", "goal1Res2" and onward in list order;
                            // ReCalculate and checkRespPercent rebuild the same names, so the
                            // order of ObjectiveResp must not change between requests.
                            strBuildResponse.Append("<td width=55 bgcolor=#99ccff><input type=text name=goal1Res" + (intInnerCounter + 1) + " size=2 value=" + objPositionResponsibilities.Percentage + "><font face=verdana size=1 color=black>%</font></td>");
                            // Score is the responsibility's share of the goal's share, rounded to
                            // two places: 40% of a goal worth 50% gives 40*50/100 = 20.
                            strBuildResponse.Append("<td width=47 bgcolor=#99ccff><font face=verdana size=1 color=black>" + Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2) + "</font></td></tr>");
                            if (null == arrListTotalResponsibilitySummary)
                            {
                                arrListTotalResponsibilitySummary = new ArrayList();
                            }
                            // The score is saved on the object itself so
                            // GetPrioritizeResponsibilities can find it again by value.
                            objPositionResponsibilities.Score = Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2);
                            // This list and the score list below grow together across all three
                            // goals; together they are the input of the summary ranking.
                            arrListTotalResponsibilitySummary.Add(objPositionResponsibilities);
                            if (null == arrListTotalscore)
                            {
                                arrListTotalscore = new ArrayList();
                            }
                            arrListTotalscore.Add(Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2));
                        }

                    }
                }
                else
                {
                    objPositionObjectives = (PositionObjectives)arrListGoal[0];
                    strBuildResponse.Append("<table border=1 cellspacing=0 cellpadding=0 width=267 bgcolor=#ffff99 bordercolor=#ffffff>");
                    // HtmlAttributeEncode keeps quotes in the posted text from breaking out of the
                    // quoted value attribute.
                    strBuildResponse.Append("<TR><TD bgcolor=#ffcc00 width=267 colspan=3><font face=verdana size=1>&nbsp;<b>Goal 1</b>&nbsp;<input type=text name=goal1 size=2 value=\"" + HttpUtility.HtmlAttributeEncode(Request["goal1"]) + "\">%<br>&nbsp;</font></TD></TR>");
                    strBuildResponse.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");
                    arrListPositionResponsibilities = null;
                    arrListPositionResponsibilities = objPositionObjectives.ObjectiveResp;
                    if (null != arrListPositionResponsibilities)
                    {
                        for (int intInnerCounter = 0; intInnerCounter < arrListPositionResponsibilities.Count; intInnerCounter++)
                        {
                            objPositionResponsibilities = (PositionResponsibilities)arrListPositionResponsibilities[intInnerCounter];
                            strTextBoxName= string.Empty;
                            strTextBoxName = "goal1Res" + (intInnerCounter + 1);
                            strBuildResponse.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>" + HttpUtility.HtmlEncode(objPositionResponsibilities.ResponsibilitySidDescription) + "</font></td>");
                            // The box name here must stay the same as in the first-view branch, or
                            // posted values would no longer round-trip.
                            strBuildResponse.Append("<td width=55 bgcolor=#99ccff><input type=text name=goal1Res" + (intInnerCounter + 1) + " size=2 value=\"" + HttpUtility.HtmlAttributeEncode(Request[strTextBoxName]) + "\"><font face=verdana size=1 color=black>%</font></td>");
                            // This column uses the object's stored percentages, not the posted
                            // text; it shows new numbers only after ReCalculate has copied the
                            // posted values in.
                            strBuildResponse.Append("<td width=47 bgcolor=#99ccff><font face=verdana size=1 color=black>" + Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2) + "</font></td></tr>");
                            if (null == arrListTotalResponsibilitySummary)
                            {
                                arrListTotalResponsibilitySummary = new ArrayList();
                            }
                            objPositionResponsibilities.Score = Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2);
                            arrListTotalResponsibilitySummary.Add(objPositionResponsibilities);
                            if (null == arrListTotalscore)
                            {
                                arrListTotalscore = new ArrayList();
                            }
                            arrListTotalscore.Add(Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2));
                        }

                    }
                }
                #endregion
            }

            // This closing tag is appended even when the goal list is empty, in which case
            // strResponseFinal holds only "</table>".
            strBuildResponse.Append("</table>");
            strResponseFinal = strBuildResponse.ToString();
            strBuildResponse1 = new StringBuilder();
            // The second table is built only when at least two goals exist, and the same holds for
            // the third with three.
            if (intCounter > 0 && arrListGoal.Count >= 2)
            {
                if (!IsPostBack)
                {
                    objPositionObjectives = (PositionObjectives)arrListGoal[1];
                    strBuildResponse1.Append("<table border=1 cellspacing=0 cellpadding=0 width=267 bgcolor=#ffff99 bordercolor=#ffffff>");
                    // Box names for this goal start with "goal2", matching what ReCalculate builds
                    // for the goal at index 1.
                    strBuildResponse1.Append("<tr><TD bgcolor=#ffcc00 width=267 colspan=3><font face=verdana size=1>&nbsp;<b>Goal 2</b>&nbsp;<input type=text name=goal2 size=2 value=" + objPositionObjectives.Percentage + ">%<br>&nbsp; " + HttpUtility.HtmlEncode(objPositionObjectives.ObjectiveSidAchievement) + "</font></TD></tr>");
                    strBuildResponse1.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");
                    arrListPositionObjectives = null;
                    arrListPositionObjectives = objPositionObjectives.ObjectiveResp;
                    if (null != arrListPositionObjectives)
                    {
                        for (int intInnerCounter = 0; intInnerCounter < arrListPositionObjectives.Count; intInnerCounter++)
                        {
                            objPositionResponsibilities = (PositionResponsibilities)arrListPositionObjectives[intInnerCounter];
                            strBuildResponse1.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>" + HttpUtility.HtmlEncode(objPositionResponsibilities.ResponsibilitySidDescription) + "</font></td>");
                            strBuildResponse1.Append("<td width=55 bgcolor=#99ccff><input type=text name=goal2Res" + (intInnerCounter + 1) + " size=2 value=" + objPositionResponsibilities.Percentage + "><font face=verdana size=1 color=black>%</font></td>");
                            strBuildResponse1.Append("<td width=47 bgcolor=#99ccff><font face=verdana size=1 color=black>" + Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2) + "</font></td></tr>");
                            if (null == arrListTotalResponsibilitySummary)
                            {
                                arrListTotalResponsibilitySummary = new ArrayList();
                            }
                            objPositionResponsibilities.Score = Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2);
                            arrListTotalResponsibilitySummary.Add(objPositionResponsibilities);
                            if (null == arrListTotalscore)
                            {
                                arrListTotalscore = new ArrayList();
                            }
                            arrListTotalscore.Add(Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2));

                        }
                    }


                }
                else
                {
                    objPositionObjectives = (PositionObjectives)arrListGoal[1];
                    strBuildResponse1.Append("<table border=1 cellspacing=0 cellpadding=0 width=267 bgcolor=#ffff99 bordercolor=#ffffff>");
                    strBuildResponse1.Append("<tr><TD bgcolor=#ffcc00 width=267 colspan=3><font face=verdana size=1>&nbsp;<b>Goal 2</b>&nbsp;<input type=text name=goal2 size=2 value=\"" + HttpUtility.HtmlAttributeEncode(Request["goal2"]) + "\">%<br>&nbsp; "+ HttpUtility.HtmlEncode(objPositionObjectives.ObjectiveSidAchievement) +"</font></TD></tr>");
                    strBuildResponse1.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 coflor=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");
                    arrListPositionObjectives = null;
                    arrListPositionObjectives = objPositionObjectives.ObjectiveResp;

                    if (null != arrListPositionObjectives)
                    {
                        for (int intInnerCounter = 0; intInnerCounter < arrListPositionObjectives.Count; intInnerCounter++)
                        {
                            objPositionResponsibilities = (PositionResponsibilities)arrListPositionObjectives[intInnerCounter];
                            strTextBoxName1 = string.Empty;
                            strTextBoxName1 = "goal2Res" + (intInnerCounter + 1);
                            strBuildResponse1.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>" + HttpUtility.HtmlEncode(objPositionResponsibilities.ResponsibilitySidDescription) + "</font></td>");
                            strBuildResponse1.Append("<td width=55 bgcolor=#99ccff><input type=text name=goal2Res" + (intInnerCounter + 1) + " size=2 value=\"" + HttpUtility.HtmlAttributeEncode(Request[strTextBoxName1]) + "\"><font face=verdana size=1 color=black>%</font></td>");
                            strBuildResponse1.Append("<td width=47 bgcolor=#99ccff><font face=verdana size=1 color=black>" + Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2) + "</font></td></tr>");
                            if (null == arrListTotalResponsibilitySummary)
                            {
                                arrListTotalResponsibilitySummary = new ArrayList();
                            }
                            objPositionResponsibilities.Score = Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2);
                            arrListTotalResponsibilitySummary.Add(objPositionResponsibilities);
                            if (null == arrListTotalscore)
                            {
                                arrListTotalscore = new ArrayList();
                            }
                            arrListTotalscore.Add(Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2));

                        }
                    }
                }
            }

            // Closes and publishes the second table only when it was opened; otherwise the field
            // is cleared so an earlier table does not linger.
            if (intCounter > 0 && arrListGoal.Count >= 2)
            {
                strBuildResponse1.Append("</table>");
                strResponseFinal1 = strBuildResponse1.ToString();
            }
            else
            {

                strResponseFinal1 = string.Empty;
            }
            strBuildResponse2 = new StringBuilder();
            // Third goal, built the same way with names "goal3" and "goal3ResN".
            if (intCounter > 0 && arrListGoal.Count >= 3)
            {
                if (!IsPostBack)
                {
                    objPositionObjectives = (PositionObjectives)arrListGoal[2];
                    strBuildResponse2.Append("<table border=1 cellspacing=0 cellpadding=0 width=267 bgcolor=#ffff99 bordercolor=#ffffff>");
                    strBuildResponse2.Append("<tr><TD bgcolor=#ffcc00 colspan=3 width=267><font face=verdana size=1>&nbsp;<b>Goal 3</b>&nbsp;<input type=text name=goal3 size=2 value=" + objPositionObjectives.Percentage + ">%<br>&nbsp;" + HttpUtility.HtmlEncode(objPositionObjectives.ObjectiveSidAchievement) + "</font></TD></tr>");
                    strBuildResponse2.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");
                    arrListPositionObjectives = null;
                    arrListPositionObjectives = objPositionObjectives.ObjectiveResp;

                    if (null != arrListPositionObjectives)
                    {
                        for (int intInnerCounter = 0; intInnerCounter < arrListPositionObjectives.Count; intInnerCounter++)
                        {
                            objPositionResponsibilities = (PositionResponsibilities)arrListPositionObjectives[intInnerCounter];
                            strBuildResponse2.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>" + HttpUtility.HtmlEncode(objPositionResponsibilities.ResponsibilitySidDescription) + "</font></td>");
                            strBuildResponse2.Append("<td width=55 bgcolor=#99ccff><input type=text name=goal3Res" + (intInnerCounter + 1) + " size=2 value=" + objPositionResponsibilities.Percentage + "><font face=verdana size=1 color=black>%</font></td>");
                            strBuildResponse2.Append("<td width=47 bgcolor=#99ccff><font face=verdana size=1 color=black>" + Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2) + "</font></td></tr>");
                            if (null == arrListTotalResponsibilitySummary)
                            {
                                arrListTotalResponsibilitySummary = new ArrayList();
                            }
                            objPositionResponsibilities.Score = Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2);
                            arrListTotalResponsibilitySummary.Add(objPositionResponsibilities);
                            if (null == arrListTotalscore)
                            {
                                arrListTotalscore = new ArrayList();
                            }
                            arrListTotalscore.Add(Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2));


                        }
                    }

                }
                else
                {
                    objPositionObjectives = (PositionObjectives)arrListGoal[2];
                    strBuildResponse2.Append("<table border=1 cellspacing=0 cellpadding=0 width=267 bgcolor=#ffff99 bordercolor=#ffffff>");
                    strBuildResponse2.Append("<tr><TD bgcolor=#ffcc00 colspan=3 width=267><font face=verdana size=1>&nbsp;<b>Goal 3</b>&nbsp;<input type=text name=goal3 size=2 value=\"" + HttpUtility.HtmlAttributeEncode(Request["goal3"]) + "\">%<br>&nbsp;"+ HttpUtility.HtmlEncode(objPositionObjectives.ObjectiveSidAchievement) +"</font></TD></tr>");
                    strBuildResponse2.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");
                    arrListPositionObjectives = null;
                    arrListPositionObjectives = objPositionObjectives.ObjectiveResp;

                    if (null != arrListPositionObjectives)
                    {
                        for (int intInnerCounter = 0; intInnerCounter < arrListPositionObjectives.Count; intInnerCounter++)
                        {
                            objPositionResponsibilities = (PositionResponsibilities)arrListPositionObjectives[intInnerCounter];
                            strTextBoxName2 = string.Empty;
                            strTextBoxName2 = "goal3Res" + (intInnerCounter + 1);
                            strBuildResponse2.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>" + HttpUtility.HtmlEncode(objPositionResponsibilities.ResponsibilitySidDescription) + "</font></td>");
                            strBuildResponse2.Append("<td width=55 bgcolor=#99ccff><input type=text name=goal3Res" + (intInnerCounter + 1) + " size=2 value=\"" + HttpUtility.HtmlAttributeEncode(Request[strTextBoxName2]) + "\"><font face=verdana size=1 color=black>%</font></td>");
                            strBuildResponse2.Append("<td width=47 bgcolor=#99ccff><font face=verdana size=1 color=black>" + Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2) + "</font></td></tr>");
                            if (null == arrListTotalResponsibilitySummary)
                            {
                                arrListTotalResponsibilitySummary = new ArrayList();
                            }
                            objPositionResponsibilities.Score = Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2);
                            arrListTotalResponsibilitySummary.Add(objPositionResponsibilities);
                            if (null == arrListTotalscore)
                            {
                                arrListTotalscore = new ArrayList();
                            }
                            arrListTotalscore.Add(Math.Round((objPositionResponsibilities.Percentage * objPositionObjectives.Percentage) / 100, 2));

                        }
                    }
                }
            }
            // Same publish-or-clear rule as for the second table.
            if (intCounter > 0 && arrListGoal.Count >= 3)
            {
                strBuildResponse2.Append("</table>");
                strResponseFinal2 = strBuildResponse2.ToString();
            }
            else
            {

                strResponseFinal2 = string.Empty;
            }

            // Stays null when none of the rendered goals has responsibilities; then the summary is
            // not rebuilt and keeps its earlier HTML.
            if (null != arrListTotalscore)
            {
                // Ascending order is what GetPrioritizeResponsibilities expects when it reads the
                // top scores from the end of the list.
                arrListTotalscore.Sort();
                RenderSummaryResponsibilities(arrListTotalscore, arrListTotalResponsibilitySummary);
            }
        }
        /// <summary>
        /// This method is used for Rendering the Responsibilty Summary data in UI
        /// </summary>
        /// <param name="score">The variable contains the arrylist of score data for responsibilities</param>
        /// <param name="totalResponsiblity">arrylist containing the responisblities the count</param>
        private void RenderSummaryResponsibilities(ArrayList score, ArrayList totalResponsiblity)
        {
            // Rounded relative weights of the ranked rows, in rank order; it stays null when
            // nothing is ranked.
            ArrayList arrListPriorTotresposibilityScore=null;

            // The ranked list is kept in a field as well as being rendered here.
            arrListPriorResponse = GetPrioritizeResponsibilities(score, totalResponsiblity);
            if (null != arrListPriorResponse)
            {
                int intCounter = arrListPriorResponse.Count;
                strBuildResponse3 = new StringBuilder();
                // Forming a table for rendering the summary calculation of responsibilities
                if (intCounter > 0)
                {
                    // Header rows are written only when there is at least one ranked row; the
                    // closing tag below is appended regardless.
                    strBuildResponse3.Append("<table border=1 cellspacing=0 cellpadding=0 width=840 bgcolor=#ffff99 bordercolor=#ffffff>");
                    strBuildResponse3.Append("<tr bgcolor=#6699ff height=25><TD colspan=4 width=840><font face=verdana size=1>&nbsp;<b>Prioritized Responsibilities for Matching Purposes</b></font></TD></tr>");
                    strBuildResponse3.Append("<tr bgcolor=#eeeeee height=22><td colspan=2>&nbsp;</td><td><font face=verdana size=1 color=black><B>Score</b></font></td><td><font face=verdana size=1 color=black><B>Relative<bR>Weight</b></font></td></tr>");
                }
                for (int intCounterPriority = 0; intCounterPriority < intCounter; intCounterPriority++)
                {
                    int intSerialNumber = intCounterPriority + 1;
                    PrioritizeResponsibilities objPrioResult = (PrioritizeResponsibilities)arrListPriorResponse[intCounterPriority];
                    // Each entry adds "Sid#Description***". Concatenating onto a null string is
                    // allowed in C# and starts from empty, so the first call needs no
                    // initialization.
                    strData =  strData + objPrioResult.Sid + "#" + objPrioResult.Responsibility +"***";

                    // Forming a string with the responsibility sid and description

                    strBuildResponse3.Append("<tr height=30 bgcolor=#eeeeee><td width=20><font face=verdana size=1 color=black><B>" + intSerialNumber + ".</b></font></td><td width=600 bgcolor=#eeeeee><font face=verdana size=1 color=black>" + HttpUtility.HtmlEncode(objPrioResult.Responsibility) + "</font></td>");
                    strBuildResponse3.Append("<td width=140><font face=verdana size=1 color=black>" + objPrioResult.Score + "</font></td>");
                    // Reading Relativeweight divides this row's score by the shared total, then
                    // rounds to two places for display.
                    strBuildResponse3.Append("<td width=140><font face=verdana size=1 color=black>" + Math.Round(objPrioResult.Relativeweight, 2) + " %</font></td></tr>");
                    if (null == arrListPriorTotresposibilityScore)
                    {
                        arrListPriorTotresposibilityScore = new ArrayList();
                    }
                    // The same rounded weight is kept for saving, so the stored value matches what
                    // the user sees.
                    arrListPriorTotresposibilityScore.Add(Math.Round(objPrioResult.Relativeweight, 2));
                }
                // SaveNClose_Click reads this summary string back to write it to the database.
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_RESPONSIBILITY_SUMMARY", Session, strData);
                // Stores null when nothing was ranked; SaveNClose_Click then skips the rating
                // update.
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("PRIORITIZED_RESP", Session, arrListPriorTotresposibilityScore);
                // The summary field is assigned only here, after all rows are appended.
                strBuildResponse3.Append("</table>");
                strResponseFinal3 = strBuildResponse3.ToString();
            }
        }

        #endregion

        #region event handler
        /// <summary>
        /// This event is used for refreshing with new data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecalculate_Click(object sender, System.EventArgs e)
        {

            // The validator already ran in Page_Load, so this only proceeds when the posted totals
            // passed.
            if (this.goalsTotalValidator.IsValid)
            {
                // The posted values have to be copied into the session goals before rendering, or
                // the scores would still show the old numbers.
                ReCalculate();
                RenderGoalsAndResponsibilities();

            }
        }
        /// <summary>
        /// THis method is used for saving and closing the users control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveNClose_Click(object sender, System.EventArgs e)
        {
            // Runs only when the posted totals passed validation in Page_Load.
            if (this.goalsTotalValidator.IsValid)
            {
                
                // Rendering here also refreshes the session summary and weights that are saved
                // below.
                ReCalculate();
                RenderGoalsAndResponsibilities();
                // ReCalculate marks the validator invalid when a goal percentage cannot be parsed;
                // nothing is saved in that case.
                if (!this.goalsTotalValidator.IsValid)
                {
                    return;
                }

                ArrayList arrListGoal = null;
                arrListGoal = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL", Session);

                // The position key comes from session; a missing entry converts to 0.
                int intPositionSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session));


                // Saves the goal and responsibility percentages that ReCalculate copied into the
                // session objects.
                CompanyDBUtil.UpdatePositionResponsibilitiesSearchRating(arrListGoal, intPositionSid);
             
                // Reads back the "Sid#Description***" string that RenderSummaryResponsibilities
                // stored.
                strData = (string)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_RESPONSIBILITY_SUMMARY", Session);
                ArrayList arrListGetSummaryResponsibilities; 
                // When no summary was ever stored, the summary insert is skipped.
                if (strData != null)
                {
                    // To Save the POsition Responsibility Summary in Dabase
                    arrListGetSummaryResponsibilities = CompanyDBUtil.insertPositionResponsibilitySummary(strData, intPositionSid,GetGlobalResourceObject("Resources", "Lingo").ToString());
                }
                
                // This is the list of rounded weights stored by RenderSummaryResponsibilities.
                arrListPriorResponse = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("PRIORITIZED_RESP", Session);
                 if (arrListPriorResponse != null)
                {
                    // Passes the weights in rank order for the same position key.
                    CompanyDBUtil.UpdatePositionSearchRating(arrListPriorResponse,intPositionSid);
                }
                // Renders once more after saving, so the control shows the saved values if the
                // page remains visible.
                RenderGoalsAndResponsibilities();
                
                // The script reloads the window that opened this one and then closes this window.
                string strScript = "<script language='JavaScript'>";
                strScript += " window.opener.location.href = window.opener.location.href; ";
                strScript += " window.close(); ";
                strScript += " </script> ";

                // Written straight into the response stream, not registered through the page's
                // script manager.
                Response.Write(strScript);


            }

        }

        /// <summary>
        /// THis method is used to calculate the goals and responsibilities
        /// </summary>
        private void ReCalculate()
        {
            
            // Needs the goal list in session; a null list throws at Count.
            ArrayList arrListGoal = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL", Session);
            for (int intCounter = 0; intCounter < arrListGoal.Count; intCounter++)
            {
                PositionObjectives objPositionObjectives = (PositionObjectives)arrListGoal[intCounter];
                // Goal boxes are named "goal1", "goal2" and onward by position; a missing field
                // converts to 0.
                string strTextBoxname = "goal" + (intCounter + 1).ToString();
                try
                {
                    // A posted value that is not a number throws here.
                    objPositionObjectives.Percentage = Convert.ToDouble(Request[strTextBoxname]);
                }
                catch (Exception ex)
                {
                    // The error is caught and turned into a validator failure with the exception's
                    // message, and the loop carries on with the next goal.
                    this.goalsTotalValidator.IsValid = false;
                    this.goalsTotalValidator.ErrorMessage = ex.Message;
                }

                ArrayList arrListPositionResponsibilities = null;
                arrListPositionResponsibilities = objPositionObjectives.ObjectiveResp;
                if (null != arrListPositionResponsibilities)
                {
                    for (int innerCounter = 0; innerCounter < arrListPositionResponsibilities.Count; innerCounter++)
                    {
                        PositionResponsibilities objPositionResponsibilities = (PositionResponsibilities)arrListPositionResponsibilities[innerCounter];
                        // Names match the boxes rendered for the first three goals, for example
                        // "goal2Res3" for the third responsibility of the second goal.
                        string strgoal = "goal" + (intCounter + 1) + "Res" + (innerCounter + 1);
                        // Unlike the goal percentage, a bad value here is not caught and ends the
                        // request with the exception.
                        objPositionResponsibilities.Percentage = Convert.ToDouble(Request[strgoal]);

                    }
                }
            }
            // Stores the list back under "GOAL" so the following render and the save both read the
            // updated percentages.
            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("GOAL", Session, arrListGoal);

        }
        #endregion
        #region 
        /// <summary>
        /// This method is used for validating the percentage in the textbox
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>

        protected void goalsTotalValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            try
            {
                // The goal total is checked first; responsibility totals are checked only when it
                // passes.
                if (!checkGoalPercentage())
                {

                    // This message replaces the one checkGoalPercentage sets, with the same text.
                    args.IsValid = false;
                    goalsTotalValidator.ErrorMessage = "Addition of all percentage you entered for each goal should not exceed 100";
                }
                    
                // to o varify the user enters the value of responsibility in
                //each goals should not exceed 100

                else if (!checkRespPercent())
                {

                    // Fails when any one goal's responsibility boxes add up to more than 100.
                    args.IsValid = false;
                    goalsTotalValidator.ErrorMessage = "Addition of all percentage you entered for responsiblity should not exceed 100";	
                }
            }
            catch (Exception e)
            {
                // A non-numeric entry or a missing goal list ends up here; the field is marked
                // invalid and shows the exception's message.
                args.IsValid = false;
                goalsTotalValidator.ErrorMessage = e.Message;
                return;
            }
        }
        /// <summary>
        /// This method is used for the checking the goals percentage
        /// </summary>
        /// <returns></returns>
        private bool checkGoalPercentage()
        {
            // A null list fails at Count inside the try below, is passed to ErrorHandler and then
            // rethrown.
            ArrayList objGoalArrayList = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL", Session);
                      
            
            try
            {
                double intSum = 0;


                // Every goal in the list is summed, even beyond the three that are rendered.
                for (int intcounter = 1; intcounter <= objGoalArrayList.Count; intcounter++)
                {
                    
                    
                    string goal = "goal" + intcounter;
                    string txtPercentage = string.Empty;

                    txtPercentage = Request[goal];

                    // Convert.ToDouble gives 0 for a missing field (null). A value that is not a
                    // number, such as "abc", throws; the catch below passes it to ErrorHandler and
                    // rethrows it, so the validator fails.
                    intSum = intSum + Convert.ToDouble(txtPercentage);
                }
                // A total of exactly 100 passes: 40, 35 and 25 add up to 100 and are accepted,
                // while 50 and 60 add up to 110 and are rejected. Values below 100 are allowed
                // too.
                if (intSum > 100)
                {
                    goalsTotalValidator.ErrorMessage = "Addition of all percentage you entered for each goal should not exceed 100";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so the caller's catch decides the
                // validator result.
                ErrorHandler.HandleError(ex);
                throw;
            }
            return true;
        }
        /// <summary>
        /// This method is used to validate the percentage for the responsibilities
        /// </summary>
        /// <returns></returns>
        private bool checkRespPercent()
        {
            
            
            try
            {
                           
                // Each goal's responsibility boxes are summed separately, with a limit of 100 per
                // goal.
                ArrayList arrListGoal = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL", Session);
                // Only goals at index 0, 1 and 2 have field names below. For a fourth goal
                // txtPercentage stays null, which Convert.ToDouble turns into 0.
                for (int intGoalCount = 0; intGoalCount < arrListGoal.Count; intGoalCount++)
                {
                    PositionObjectives objPositionObjectives = null;
                    objPositionObjectives = (PositionObjectives)arrListGoal[intGoalCount];
                    ArrayList arrListOreResponsibilities = null;
                    arrListOreResponsibilities = objPositionObjectives.ObjectiveResp;
                   
                 
                    double intSum = 0;
                    // A goal with a null ObjectiveResp has no boxes to sum and is skipped.
                    if (null == arrListOreResponsibilities)
                    {
                        continue;
                    }
                    for (int intResCounter = 0; intResCounter < arrListOreResponsibilities.Count; intResCounter++)
                    {
                        string txtPercentage = null;
                        #region Goal1
                        // The prefix follows the goal index, so this check reads the same box
                        // names the page rendered for each goal.
                        if (0 == intGoalCount)
                        {
                            string goal = string.Empty;
                            goal = "goal1Res" + (intResCounter + 1);

                            txtPercentage = Request[goal];
                        }
                        #endregion

                        #region Goal2
                        else if (1 == intGoalCount)
                        {
                            string goal = string.Empty;
                            goal = "goal2Res" + (intResCounter + 1);

                            txtPercentage = Request[goal];
                        }
                        #endregion
                        #region Goal3
                        else if (2 == intGoalCount)
                        {

                            string goal = string.Empty;
                            goal = "goal3Res" + (intResCounter + 1);

                            txtPercentage = Request[goal];
                        }
                        #endregion


                        // This converts the same way as checkGoalPercentage: null becomes 0, and
                        // anything that is not a number throws.
                        double textbox = Convert.ToDouble(txtPercentage);
                        intSum = textbox + intSum;
                    }

                    // For example, goal 1 with 60 and 50 sums to 110 and fails here, even if every
                    // other goal is within its limit.
                    if (intSum > 100)
                    {
                        this.goalsTotalValidator.ErrorMessage = "Addition of all percentage you entered for responsiblity should not exceed 100";
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and rethrown, as in checkGoalPercentage, so the caller marks the
                // validator invalid.
                ErrorHandler.HandleError(ex);
                throw;
            }
            return true;
        }

        #endregion 

  
    }
}
