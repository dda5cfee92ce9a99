/*
 * Lets a user weight up to three goals of a position and the responsibilities under each, shows
 * each responsibility's score, and ranks the top five scores into a summary table. Goals are kept
 * in session under "GOAL". RenderGoalsAndResponsibilities builds one HTML table per goal and a
 * sorted score list. RenderSummaryResponsibilities ranks that list through
 * GetPrioritizeResponsibilities and stores the summary data in session. On postback Page_Load
 * validates first. The buttons then copy posted percentages into the session objects with
 * ReCalculate and re-render, and Save also writes the results to the database. The form field
 * names goalN and goalNResM tie rendering, validation and ReCalculate together.
 */
namespace UI.UserControls
{
    #region ASP.NET ＃命名空间
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.Security;
    using System.Data.SqlClient;
    using System.Collections;
    using System.Text;
	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;
	using Brilabex.Admin.Biz.Entity;
    #endregion

	public class EditResponsibilities : System.Web.UI.UserControl
	{
		/// <summary>
		/// Posts back so edited percentages are read, validated and shown with fresh scores.
		/// </summary>
		protected System.Web.UI.WebControls.Button btnRecalculate;
		protected System.Web.UI.WebControls.CustomValidator goalsTotalValidator;
		/// <summary>
		/// Does what the recalculate button does, then writes the goal ratings, summary string and
		/// relative weights for the dashboard position.
		/// </summary>
		protected System.Web.UI.WebControls.Button SaveNClose;
		/// <summary>
		/// HTML for the first goal's table, filled by RenderGoalsAndResponsibilities; the next two
		/// fields hold the second and third goals' tables, or stay empty when those goals do not
		/// exist.
		/// </summary>
		protected string strResponseFinal = string.Empty ;
		protected string strResponseFinal1 = string.Empty ;
		protected string strResponseFinal2 = string.Empty ;
		/// <summary>
		/// HTML for the prioritized summary table, filled by RenderSummaryResponsibilities only
		/// when at least one responsibility score exists.
		/// </summary>
		protected string strResponseFinal3 = string.Empty ;

		private StringBuilder strBuildResponse = null ;
		private StringBuilder strBuildResponse1 = null ;
		private StringBuilder strBuildResponse2 = null ;
		private StringBuilder strBuildResponse3 = null ;
		/// <summary>
		/// Summary string of "sid#description***" segments built by RenderSummaryResponsibilities;
		/// concatenating onto the initial null acts like concatenating onto an empty string.
		/// </summary>
		private string strData = null;

		/// <summary>
		/// Ranked rows from GetPrioritizeResponsibilities, or the weights list read back from
		/// session in SaveNClose_Click.
		/// </summary>
		private ArrayList arrListPriorResponse = null ; 

		#region Base User Control Class Implemetation
		/// <summary>
		/// ASP.NET raises Load before postback click events, so on a valid postback the tables are
		/// drawn later by the button handler, after ReCalculate has updated the session data.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
				RenderGoalsAndResponsibilities();
			else
			{
				// Validate is called explicitly so that IsValid, and the custom validator's
				// result, are already known here and in the click handlers that follow.
				this.Page.Validate();
				// On an invalid postback neither button handler renders, so the tables are drawn
				// here to show the posted values again together with the error.
				if(!this.Page.IsValid) 
					RenderGoalsAndResponsibilities();
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			// Handlers are wired before the base OnInit runs, so they are attached before Load
			// fires.
			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
			this.btnRecalculate.Click += new System.EventHandler(this.btnRecalculate_Click);
			this.SaveNClose.Click += new System.EventHandler(this.SaveNClose_Click);
			this.goalsTotalValidator.ServerValidate += new ServerValidateEventHandler(goalsTotalValidator_ServerValidate);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Retrieve Default Data
		/// <summary>
		/// Builds five sample rows whose scores are multiples of 10.22; for i = 2 the score is
		/// 10.22 × 3 = 30.66.
		/// </summary>
		public ArrayList GetResponsibilitiesGoal1()
		{
			ArrayList responsibilities = new ArrayList();
			for(int i = 0;i<5;i++)
			{
				RankingDisplayResponsibilities rankingResponsibilities = new RankingDisplayResponsibilities();
				rankingResponsibilities.Responsibility = "Responsibilities for Goal1 "+i.ToString();
				rankingResponsibilities.Score =  Convert.ToDecimal((10.22 * (i + 1)));
				responsibilities.Add(rankingResponsibilities);
			}

			return responsibilities;
		}

		/// <summary>
		/// Same pattern with three rows and a step of 12.22, giving 12.22, 24.44 and 36.66.
		/// </summary>
		public ArrayList GetResponsibilitiesGoal2()
		{
			ArrayList responsibilities = new ArrayList();
			for(int i = 0;i<3;i++)
			{
				RankingDisplayResponsibilities2 rankingResponsibilities = new RankingDisplayResponsibilities2();
				rankingResponsibilities.Responsibility = "Responsibilities for Goal2 "+i.ToString();
				rankingResponsibilities.Score =  Convert.ToDecimal((12.22 * (i + 1)));
				responsibilities.Add(rankingResponsibilities);
			}

			return responsibilities;
		}

		/// <summary>
		/// Same pattern with five rows and a step of 15.22, ending at 15.22 × 5 = 76.1.
		/// </summary>
		public ArrayList GetResponsibilitiesGoal3()
		{
			ArrayList responsibilities = new ArrayList();
			for(int i = 0;i<5;i++)
			{
				RankingDisplayResponsibilities3 rankingResponsibilities = new RankingDisplayResponsibilities3();
				rankingResponsibilities.Responsibility = "Responsibilities for Goal3 "+i.ToString();
				rankingResponsibilities.Score =  Convert.ToDecimal((15.22 * (i + 1)));
				responsibilities.Add(rankingResponsibilities);
			}

			return responsibilities;
		}

		/// <summary>
		/// Plain holder of a description and a decimal score; the three Ranking classes have the
		/// same shape and differ only by type.
		/// </summary>
		public  class RankingDisplayResponsibilities
		{
			private string responsibility;
			private decimal score;

			public string Responsibility
			{
				get { return responsibility; }
				set { responsibility = value; }
			}
			public Decimal Score
			{
				get { return score; }
				set { score = value; }
			}
			public RankingDisplayResponsibilities()
			{}
		}
		
		public  class RankingDisplayResponsibilities2
		{
			private string responsibility;
			private decimal score;

			public string Responsibility
			{
				get { return responsibility; }
				set { responsibility = value; }
			}
			public Decimal Score
			{
				get { return score; }
				set { score = value; }
			}
			public RankingDisplayResponsibilities2()
			{}
		}

		public  class RankingDisplayResponsibilities3
		{
			private string responsibility;
			private decimal score;

			public string Responsibility
			{
				get { return responsibility; }
				set { responsibility = value; }
			}
			public Decimal Score
			{
				get { return score; }
				set { score = value; }
			}
			public RankingDisplayResponsibilities3()
			{}
		}

		private ArrayList InsertReponsibilitySummay( string strData )
		{
			int nPositionProfileId = -1 ;
			ArrayList arListSummaryResp = null ;

			arListSummaryResp = CompanyDBUtil.insertPositionResponsibilitySummary( 
								strData , nPositionProfileId , GetGlobalResourceObject( "Resources" , "Lingo" ).ToString() ) ;

			return arListSummaryResp ;
		}
		#endregion 

		#region Responsibility Logic implementaion 
		/// <summary>
		///	Assign prioritized responsibilities 
		/// </summary>
		public class PrioritizeResponsibilities
		{
			/// <summary>
			/// Responsibility id copied from PositionResponsibilities.ResponsibilitySid and written
			/// into the summary string before each description.
			/// </summary>
			private int sid;
			private string responsibility;
			private double score;
			private double relativeweight;
			private double totalScore;

			public int Sid
			{
				get { return sid; }
				set { sid = value; }
			}

			public string Responsibility
			{
				get { return responsibility; }
				set { responsibility = value; }
			}

			public double Score
			{
				get { return score; }
				set { score = value; }
			}

			public double Relativeweight
			{
				// Computed on every read as this row's share of TotalScore: score 20 with total 80
				// gives 25. A TotalScore of 0 gives a double infinity or NaN, not an exception.
				get { return score/totalScore*100; }
				set { relativeweight = value; }
			}

			public double TotalScore
			{
				// Sum of the scores of all rows picked in the same GetPrioritizeResponsibilities
				// call, so the relative weights of one result add up to about 100.
				get { return totalScore; }
				set { totalScore = value; }
			}
		}

		/// <summary>
		/// Expects score to be an ascending list of boxed doubles and totalResponsiblity to hold
		/// PositionResponsibilities whose Score values came from the same calculation. It returns
		/// the rows for the highest five scores, highest first, each matched to a distinct
		/// responsibility.
		/// </summary>
		public ArrayList GetPrioritizeResponsibilities( ArrayList score , ArrayList totalResponsiblity )
		{
			ArrayList arrListResponsibilities = new ArrayList() ;

			int nStartScore = 0 ;  

			// Only the last five entries, the five largest, are used. For six scores [5, 10, 20,
			// 30, 40, 60] the start index is 1, so 5 is dropped.
			if( score.Count > 5 )	
				nStartScore = score.Count - 5  ;
			else
				nStartScore = 0 ;

			double dTotalScore = 0 ; 

			// Clears the match flags left on these shared objects by any earlier call, so every
			// responsibility can be matched again.
			for( int i = 0 ; i <= totalResponsiblity.Count -1  ; i++ )
			{
				PositionResponsibilities posResp = ( PositionResponsibilities ) totalResponsiblity[i];
				posResp.IsFind = false;
			}
			
			PositionResponsibilities posRespobj = null ;  

			// Walks from the largest score down, which gives the descending order of the result.
			for( int i = score.Count-1 ; i >= nStartScore ; i-- ) 
			{
				for( int j = 0  ; j <= totalResponsiblity.Count-1; j++) 
				{
					posRespobj = ( PositionResponsibilities ) totalResponsiblity[j];

					double sc = (double)score[i] ;

					double sc2 = posRespobj.Score ;

					// Exact double comparison works when both values come from the same Math.Round
					// expression, as they do when RenderGoalsAndResponsibilities supplies them.
					if( sc == sc2 )
					{
						// With duplicate scores, such as two responsibilities both scoring 10, an
						// already matched responsibility is skipped so the second 10 picks the
						// other one.
						if( posRespobj.IsFind )
							continue;

						PrioritizeResponsibilities presp = new PrioritizeResponsibilities();

						presp.Responsibility = posRespobj.ResponsibilitySidDescription ;

						presp.Score = posRespobj.Score;

						presp.Sid = posRespobj.ResponsibilitySid ;

						posRespobj.IsFind = true;

						dTotalScore = dTotalScore + presp.Score; 

						arrListResponsibilities.Add( presp );

						// One score produces at most one row. A score with no unmatched
						// responsibility produces none.
						break; 
					}
				}
			}

			// TotalScore can only be set once the loop has summed every picked score. For the
			// example above the total is 60+40+30+20+10 = 160, so the 60 row weighs 37.5%.
			for( int i = 0 ; i < arrListResponsibilities.Count  ; i++ )
			{
				PrioritizeResponsibilities presp = ( PrioritizeResponsibilities ) arrListResponsibilities[i];

				presp.TotalScore = dTotalScore ; 
			}

			return arrListResponsibilities ;
		}

		#endregion 

		/// <summary>
		/// Calculates and renders the the goals and responsibilities and the total summary formatted in HTML
		/// </summary>
		private void RenderGoalsAndResponsibilities()
		{
			// The session list of PositionObjectives. Only its first three entries are drawn, and
			// when it is missing nothing is rendered.
			ArrayList arrGoalList = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL",Session);
			ArrayList newScore=null;
			ArrayList totalResponsiblity=null;
			
			if(null == arrGoalList)
			{
				return ;
			}
			ArrayList arrListResponsibilities=null;
			int count;
			count= arrGoalList.Count;
			PositionObjectives posTemp=null;
			ArrayList arrResp = null;
				int r=0;
				PositionResponsibilities posRep = null;
				string strTemp=String.Empty;
				ArrayList arrTemp;
				string strTemp1;
				ArrayList arrTemp1;
				string strTemp2;
				strBuildResponse = new StringBuilder();
			if(count >0 && arrGoalList.Count >=1)
			{
			// On first load the input boxes show the stored percentages. On postback they echo the
			// raw posted text, attribute-encoded. The score column always uses the stored
			// percentages, which ReCalculate has already updated on a valid postback.
			if(!IsPostBack)
			{ 
				posTemp = (PositionObjectives)arrGoalList[0];
				strBuildResponse.Append("<table border=1 cellspacing=0 cellpadding=0 bgcolor=#ffff99 bordercolor=#ffffff>");

				// Field "goal1" is read back by ReCalculate and checkGoalPercentage, so its name
				// must keep the goalN pattern.
				strBuildResponse.Append("<TR><TD bgcolor=#ffcc00 colspan=3><font face=verdana size=1>&nbsp;<b>Goal 1</b>&nbsp;<input type=text name=goal1 size=2 value="+posTemp.Percentage+">" + "%" + "<br>&nbsp;"+posTemp.ObjectiveSidAchievement+"</font></TD></TR>");

				strBuildResponse.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");

				arrResp =null;
				arrResp = posTemp.ObjectiveResp;
				
				if(null == arrResp)
				{
					 
				}
				else
				{ 
					for(r=0;r<arrResp.Count;r++)
					{
						posRep =(PositionResponsibilities)arrResp[r];
						strBuildResponse.Append("<tr height=30><td bgcolor=#99ccff><font face=verdana size=1 color=black>"+posRep.ResponsibilitySidDescription+"</font></td>");
						// Field names are 1-based, goal1Res1, goal1Res2 and so on, matching what
						// ReCalculate and checkRespPercent build from the list index plus one.
						strBuildResponse.Append("<td bgcolor=#99ccff><input type=text name=goal1Res"+(r+1)+" size=2 value="+posRep.Percentage+"><font face=verdana size=1 color=black>" + "%" + "</font></td>");
						// Score is the responsibility's share of the goal's share: a goal at 40%
						// and a responsibility at 25% give 40 × 25 / 100 = 10.
						strBuildResponse.Append("<td bgcolor=#99ccff><font face=verdana size=1 color=black>"+Math.Round((posRep.Percentage * posTemp.Percentage)/100,2)+"</font></td></tr>" );
						
						if(null == arrListResponsibilities) 
						{
							arrListResponsibilities = new ArrayList() ;
						}
						// The score is also stored on the responsibility itself so
						// GetPrioritizeResponsibilities can find the object that owns each sorted
						// score.
						posRep.Score = Math.Round((posRep.Percentage * posTemp.Percentage)/100,2);
						arrListResponsibilities.Add(posRep);

						if(null == newScore)
						{
							newScore = new ArrayList();
						}
						// The scores of the three goals collect here in the same order as
						// arrListResponsibilities and are sorted later.
						newScore.Add(Math.Round((posRep.Percentage * posTemp.Percentage)/100,2));
					}					

				}

			}			
			else 
			{ 
				posTemp = (PositionObjectives)arrGoalList[0];
				strBuildResponse.Append("<table border=1 cellspacing=0 cellpadding=0 bgcolor=#ffff99 bordercolor=#ffffff>");

				// Posted values pass through HttpUtility.HtmlAttributeEncode and sit inside double
				// quotes, so quotes or angle brackets typed by the user stay inside the value
				// attribute.
				strBuildResponse.Append("<TR><TD bgcolor=#ffcc00 colspan=3><font face=verdana size=1>&nbsp;<b>Goal 1</b>&nbsp;<input type=text name=goal1 size=2 value=\""+HttpUtility.HtmlAttributeEncode(this.Request["goal1"])+"\">" + "%" + "<br>&nbsp;</font></TD></TR>");

				strBuildResponse.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");

				arrResp =null;
				arrResp = posTemp.ObjectiveResp;
				if(null == arrResp)
				{
				}
				else
				{ 
					for(r=0;r<arrResp.Count;r++)
					{
						posRep =(PositionResponsibilities)arrResp[r];
						strTemp = string.Empty;  

						strTemp = "goal1Res"+(r+1);

						strBuildResponse.Append("<tr height=30><td bgcolor=#99ccff><font face=verdana size=1 color=black>"+posRep.ResponsibilitySidDescription+"</font></td>");
						strBuildResponse.Append("<td bgcolor=#99ccff><input type=text name=goal1Res"+(r+1)+" size=2 value=\""+HttpUtility.HtmlAttributeEncode(this.Request[strTemp])+"\"><font face=verdana size=1 color=black>" + "%" + "</font></td>");
						strBuildResponse.Append("<td bgcolor=#99ccff><font face=verdana size=1 color=black>"+Math.Round((posRep.Percentage * posTemp.Percentage)/100,2)+"</font></td></tr>" );

						if(null == arrListResponsibilities) 
						{
							arrListResponsibilities = new ArrayList() ;
						}
						posRep.Score = Math.Round((posRep.Percentage * posTemp.Percentage)/100,2);
						arrListResponsibilities.Add(posRep);

						if(null == newScore)
						{
							newScore = new ArrayList();
						}
						newScore.Add(Math.Round((posRep.Percentage * posTemp.Percentage)/100,2));
					}					
				}					
			}
			}
				strBuildResponse.Append("</table>");
				strResponseFinal =strBuildResponse.ToString();
				
			
				// The second goal's table follows the same steps as the first, with field names
				// goal2 and goal2ResM, and is built only when a second goal exists.
				strBuildResponse1 = new StringBuilder();
			if(count >0 && arrGoalList.Count >= 2)
			{
			if(!IsPostBack)
			{ 
				posTemp = (PositionObjectives)arrGoalList[1];
				strBuildResponse1.Append("<table border=1 cellspacing=0 cellpadding=0 bgcolor=#ffff99 bordercolor=#ffffff>");
				// Unlike the postback branch of the first goal, both branches here show the goal's
				// ObjectiveSidAchievement text under the input.
				strBuildResponse1.Append("<tr><TD bgcolor=#ffcc00 colspan=3><font face=verdana size=1>&nbsp;<b>Goal 2</b>&nbsp;<input type=text name=goal2 size=2 value="+posTemp.Percentage+">" + "%" + "<br>&nbsp; "+posTemp.ObjectiveSidAchievement+"</font></TD></tr>");

				strBuildResponse1.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");

				arrTemp =null;
				arrTemp = posTemp.ObjectiveResp;
				if(null == arrTemp)
				{
				}
				else
				{ 
					for(r=0;r<arrTemp.Count;r++)
					{
						posRep =(PositionResponsibilities)arrTemp[r];
						strBuildResponse1.Append("<tr height=30><td bgcolor=#99ccff><font face=verdana size=1 color=black>"+posRep.ResponsibilitySidDescription+"</font></td>");
						strBuildResponse1.Append("<td bgcolor=#99ccff><input type=text name=goal2Res"+(r+1)+" size=2 value="+posRep.Percentage+"><font face=verdana size=1 color=black>" + "%" + "</font></td>");
						strBuildResponse1.Append("<td bgcolor=#99ccff><font face=verdana size=1 color=black>"+Math.Round((posRep.Percentage * posTemp.Percentage)/100,2)+"</font></td></tr>" );

						if(null == arrListResponsibilities) 
						{
							arrListResponsibilities = new ArrayList() ;
						}
						posRep.Score = Math.Round((posRep.Percentage * posTemp.Percentage)/100,2);
						arrListResponsibilities.Add(posRep);
						
						if(null == newScore)
						{
							newScore = new ArrayList();
						}
						newScore.Add(Math.Round((posRep.Percentage * posTemp.Percentage)/100,2));
					}					
				}					
			}			
			else 
			{ 

				posTemp = (PositionObjectives)arrGoalList[1];
				strBuildResponse1.Append("<table border=1 cellspacing=0 cellpadding=0 bgcolor=#ffff99 bordercolor=#ffffff>");
				strBuildResponse1.Append("<tr><TD bgcolor=#ffcc00 colspan=3><font face=verdana size=1>&nbsp;<b>Goal 2</b>&nbsp;<input type=text name=goal2 size=2 value=\""+HttpUtility.HtmlAttributeEncode(this.Request["goal2"])+"\">" + "%" + "<br>&nbsp; "+posTemp.ObjectiveSidAchievement+"</font></TD></tr>");

				strBuildResponse1.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 coflor=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");

				arrTemp =null;
				arrTemp = posTemp.ObjectiveResp;
				if(null == arrTemp)
				{
				}
				else
				{ 
					for(r=0;r<arrTemp.Count;r++)
					{
						posRep =(PositionResponsibilities)arrTemp[r];

						strTemp1 = string.Empty;
						strTemp1 = "goal2Res"+(r+1);

						strBuildResponse1.Append("<tr height=30><td bgcolor=#99ccff><font face=verdana size=1 color=black>"+posRep.ResponsibilitySidDescription+"</font></td>");
						strBuildResponse1.Append("<td bgcolor=#99ccff><input type=text name=goal2Res"+(r+1)+" size=2 value=\""+HttpUtility.HtmlAttributeEncode(this.Request[strTemp1])+"\"><font face=verdana size=1 color=black>" + "%" + "</font></td>");
						strBuildResponse1.Append("<td bgcolor=#99ccff><font face=verdana size=1 color=black>"+Math.Round((posRep.Percentage * posTemp.Percentage)/100,2)+"</font></td></tr>" );

						if(null == arrListResponsibilities) 
						{
							arrListResponsibilities = new ArrayList() ;
						}
						posRep.Score = Math.Round((posRep.Percentage * posTemp.Percentage)/100,2);
						arrListResponsibilities.Add(posRep);

						if(null == newScore)
						{
							newScore = new ArrayList();
						}
						newScore.Add(Math.Round((posRep.Percentage * posTemp.Percentage)/100,2));
					}					
				}
			}
			}
			// The table is closed and kept only when the second goal exists; otherwise its output
			// is left empty.
			if(count >0 && arrGoalList.Count >= 2)
				{
				strBuildResponse1.Append("</table>");
				strResponseFinal1 =strBuildResponse1.ToString();
				}
			else
				{
				strResponseFinal1 = string.Empty ;
				}

			// The third goal's table repeats the same pattern with field names goal3 and
			// goal3ResM.
			strBuildResponse2 = new StringBuilder();
			if(count >0 && arrGoalList.Count >= 3)
			{
			if(!IsPostBack)
			{ 
				posTemp = (PositionObjectives)arrGoalList[2];
				strBuildResponse2.Append("<table border=1 cellspacing=0 cellpadding=0 bgcolor=#ffff99 bordercolor=#ffffff>");
				strBuildResponse2.Append("<tr><TD bgcolor=#ffcc00 colspan=3 ><font face=verdana size=1>&nbsp;<b>Goal 3</b>&nbsp;<input type=text name=goal3 size=2 value="+posTemp.Percentage+">" + "%" + "<br>&nbsp;"+posTemp.ObjectiveSidAchievement+"</font></TD></tr>");
				strBuildResponse2.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");

				arrTemp1 =null;
				arrTemp1 = posTemp.ObjectiveResp;
				if(null == arrTemp1)
				{
					
				}
				else
				{ 
					for(r=0;r<arrTemp1.Count;r++)
					{
						posRep =(PositionResponsibilities)arrTemp1[r];
						strBuildResponse2.Append("<tr height=30><td bgcolor=#99ccff><font face=verdana size=1 color=black>"+posRep.ResponsibilitySidDescription+"</font></td>");
						strBuildResponse2.Append("<td bgcolor=#99ccff><input type=text name=goal3Res"+(r+1)+" size=2 value="+posRep.Percentage+"><font face=verdana size=1 color=black>" + "%" + "</font></td>");
						strBuildResponse2.Append("<td bgcolor=#99ccff><font face=verdana size=1 color=black>"+Math.Round((posRep.Percentage * posTemp.Percentage)/100,2)+"</font></td></tr>" );
						
						if(null == arrListResponsibilities) 
						{
							arrListResponsibilities = new ArrayList() ;
						}
						posRep.Score = Math.Round((posRep.Percentage * posTemp.Percentage)/100,2);
						arrListResponsibilities.Add(posRep);

						if(null == newScore)
						{
							newScore = new ArrayList();
						}
						newScore.Add(Math.Round((posRep.Percentage * posTemp.Percentage)/100,2));
					}					
				}	
			}			
			else 
			{ 
				posTemp = (PositionObjectives)arrGoalList[2];
				strBuildResponse2.Append("<table border=1 cellspacing=0 cellpadding=0 bgcolor=#ffff99 bordercolor=#ffffff>");
				strBuildResponse2.Append("<tr><TD bgcolor=#ffcc00 colspan=3 ><font face=verdana size=1>&nbsp;<b>Goal 3</b>&nbsp;<input type=text name=goal3 size=2 value=\""+HttpUtility.HtmlAttributeEncode(this.Request["goal3"])+"\">" + "%" + "<br>&nbsp;"+posTemp.ObjectiveSidAchievement+"</font></TD></tr>");
				strBuildResponse2.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Responsibilities</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>Score</b></font></td></tr>");
				arrTemp1 =null;
				arrTemp1 = posTemp.ObjectiveResp;
				if(null == arrTemp1)
				{
					
				}
				else
				{ 
					for(r=0;r<arrTemp1.Count;r++)
					{
						posRep =(PositionResponsibilities)arrTemp1[r];
						strTemp2 = string.Empty ; 
						strTemp2 = "goal3Res"+(r+1);

						strBuildResponse2.Append("<tr height=30><td bgcolor=#99ccff><font face=verdana size=1 color=black>"+posRep.ResponsibilitySidDescription+"</font></td>");
						strBuildResponse2.Append("<td bgcolor=#99ccff><input type=text name=goal3Res"+(r+1)+" size=2 value=\""+HttpUtility.HtmlAttributeEncode(this.Request[strTemp2])+"\"><font face=verdana size=1 color=black>" + "%" + "</font></td>");
						strBuildResponse2.Append("<td bgcolor=#99ccff><font face=verdana size=1 color=black>"+Math.Round((posRep.Percentage * posTemp.Percentage)/100,2)+"</font></td></tr>" );
						
						if(null == arrListResponsibilities) 
						{
							arrListResponsibilities = new ArrayList() ;
						}
						posRep.Score = Math.Round((posRep.Percentage * posTemp.Percentage)/100,2);
						arrListResponsibilities.Add(posRep);

						if(null == newScore)
						{
							newScore = new ArrayList();
						}
						newScore.Add(Math.Round((posRep.Percentage * posTemp.Percentage)/100,2));
					}					
				}
			}
			}
			// As with the second goal, the third table is closed and kept only when it was opened.
			if(count >0 && arrGoalList.Count >= 3)
				{
				strBuildResponse2.Append("</table>");
				strResponseFinal2 =strBuildResponse2.ToString();
				}
			else
				{
				strResponseFinal2 = string.Empty ;
				}
			// When none of the first three goals has responsibilities, the summary is not rebuilt
			// and the session summary items are not touched.
			if(null == newScore)
			{
				return ;
			}
			// ArrayList.Sort orders the boxed doubles ascending, which
			// GetPrioritizeResponsibilities relies on when it reads from the end.
			newScore.Sort ( ) ; 

			RenderSummaryResponsibilities( newScore , arrListResponsibilities ) ;

		}

		/// <summary>
		/// Gets the Summary of responsibilities according to the score and formats the data in HTML with highest weightage first
		/// </summary>
		private void RenderSummaryResponsibilities(ArrayList score , ArrayList totalResponsiblity)
		{
			// Relative weights in ranked order, stored in session for SaveNClose_Click to save.
			ArrayList arrListGoal = null ; 

			arrListPriorResponse = GetPrioritizeResponsibilities( score , totalResponsiblity );

			// GetPrioritizeResponsibilities always returns a list, possibly empty, so the usual
			// path continues past this test.
			if( null == arrListPriorResponse )
				return ; 

			int count = arrListPriorResponse.Count;
			strBuildResponse3 = new StringBuilder();
			// The header rows are written only when there is at least one ranked row.
			if(count >0)
			{
				strBuildResponse3.Append("<table border=1 cellspacing=0 cellpadding=0 bgcolor=#ffff99 bordercolor=#ffffff>");
				strBuildResponse3.Append("<tr bgcolor=#6699ff height=25><TD colspan=4 ><font face=verdana size=1>&nbsp;<b>Prioritized Responsibilities for Matching Purposes</b></font></TD></tr>");
				strBuildResponse3.Append("<tr bgcolor=#eeeeee height=22><td colspan=2>&nbsp;</td><td><font face=verdana size=1 color=black><B>Score</b></font></td><td><font face=verdana size=1 color=black><B>Relative<bR>Weight</b></font></td></tr>");
			}
			
			for(int i=0 ; i < count ; i++ )
			{
				int j = i+1; 
				PrioritizeResponsibilities presp = (PrioritizeResponsibilities)arrListPriorResponse[i];

				// Each ranked row adds "sid#description***". Two rows with ids 7 and 9 give
				// "7#A***9#B***", the string SaveNClose_Click passes to
				// insertPositionResponsibilitySummary.
				strData = strData + presp.Sid + "#" + presp.Responsibility + "***" ; 

				strBuildResponse3.Append("<tr height=30 bgcolor=#eeeeee><td ><font face=verdana size=1 color=black><B>"+j+".</b></font></td><td bgcolor=#eeeeee><font face=verdana size=1 color=black>"+presp.Responsibility+"</font></td>");

				strBuildResponse3.Append("<td ><font face=verdana size=1 color=black>"+presp.Score+"</font></td>");
				// Relativeweight is computed from Score and TotalScore at this point and rounded
				// to two places for display.
				strBuildResponse3.Append("<td ><font face=verdana size=1 color=black>"+Math.Round(presp.Relativeweight,2)+" %</font></td></tr>");

				if(null == arrListGoal)
				{
					arrListGoal = new ArrayList();
				}
				// The same rounded weights are collected in display order, highest score first.
				arrListGoal.Add(Math.Round(presp.Relativeweight,2));
			}

			// The summary string is kept in session so a later save can read it without rebuilding
			// it.
			BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_RESPONSIBILITY_SUMMARY" , Session , strData ) ;	

			// With no ranked rows arrListGoal stays null, and SaveNClose_Click then skips
			// UpdatePositionSearchRating.
			BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("PRIORITIZED_RESP" , Session , arrListGoal ) ;	

			strBuildResponse3.Append("</table>");
			strResponseFinal3 = strBuildResponse3.ToString();
		}

		private void btnRecalculate_Click(object sender, System.EventArgs e)
		{
			// Reflects the validation run in Page_Load; when it fails, nothing is copied or
			// rendered here.
			if(goalsTotalValidator.IsValid)
			{
				ReCalculate();
				RenderGoalsAndResponsibilities();
			}
		}

		private void SaveNClose_Click(object sender, System.EventArgs e)
		{
			if(goalsTotalValidator.IsValid)
			{
				// ReCalculate must run before rendering so the scores, and the summary items
				// rendering puts in session, reflect the posted percentages before they are saved
				// below.
				ReCalculate();
				RenderGoalsAndResponsibilities();

				ArrayList arGoals = null ; 
				arGoals = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL",Session);

				// The position id to save under comes from session as DASHBOARD_POSITION_SID.
				int nProfileId = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID",Session));

				// Saves the goals as ReCalculate has just updated them, including every
				// responsibility percentage.
				CompanyDBUtil.UpdatePositionResponsibilitiesSearchRating( arGoals , nProfileId ) ;

				// Reads back the summary string stored by RenderSummaryResponsibilities during the
				// render just above.
				strData = (string)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_RESPONSIBILITY_SUMMARY" , Session) ;

				if(null != strData)
				{
					ArrayList arSummaryResp = CompanyDBUtil.insertPositionResponsibilitySummary( strData , nProfileId , GetGlobalResourceObject( "Resources" , "Lingo" ).ToString()   ) ;
				}

				// The rounded relative weights stored by the same render, saved when present.
				arrListPriorResponse = (ArrayList ) BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("PRIORITIZED_RESP" ,Session) ;

				if( arrListPriorResponse != null )
				{
					CompanyDBUtil.UpdatePositionSearchRating( arrListPriorResponse , nProfileId );
				}

			}
		}	

		#region Recalulate Server side logic
		/// <summary>
		/// Copies every posted goal percentage and responsibility percentage into the session
		/// objects, matching fields by 1-based position.
		/// </summary>
		private void ReCalculate()
		{
			ArrayList arrGoalList  = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL",Session);
			if(null == arrGoalList)
				return;
			for(int i=0;i<arrGoalList.Count;i++)
			{
				PositionObjectives posTemp = (PositionObjectives)arrGoalList[i];
				string str ="goal"+(i+1);
				try
				{
					posTemp.Percentage = Convert.ToDouble(this.Request[str]);
				}
				catch(Exception ex)
				{
					goalsTotalValidator.IsValid=false;
					goalsTotalValidator.ErrorMessage=ex.Message;
				}

				ArrayList arrTemp;
				string str2;
				arrTemp =null;
				arrTemp = posTemp.ObjectiveResp;
				if(null == arrTemp)
				{
					 
				}
				else
				{
					for(int j=0;j<arrTemp.Count;j++)
					{
						PositionResponsibilities posRep =(PositionResponsibilities)arrTemp[j];
						// Builds names like "goal2Res3" for the third responsibility of the second
						// goal, the same names the render methods emit.
						str2 = "goal" + (i+1)+"Res"+(j+1); 
						try
						{
							// A parse failure leaves that responsibility's old percentage in place
							// and only flags the validator, so the other fields are still copied.
							posRep.Percentage=Convert.ToDouble(this.Request[str2]); 
						}
						catch(Exception ex)
						{
							goalsTotalValidator.IsValid=false;
							goalsTotalValidator.ErrorMessage=ex.Message;
						}

					}
				}
				
			}
			
			// Writes the updated list back under "GOAL", where rendering, validation and saving
			// all read it.
			BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("GOAL",Session,arrGoalList);
		}

		/// <summary>
		/// Checks the goal total first and, only if that passes, each goal's responsibility total.
		/// Any exception also fails validation with its message.
		/// </summary>
		protected void goalsTotalValidator_ServerValidate(object source, ServerValidateEventArgs args)
		{
			//check that the totals do not exceed 100
			try
			{
				if(!checkGoalPercentage())  
				{
					args.IsValid=false;
					goalsTotalValidator.ErrorMessage="Addition of all percentage you entered for each goal should not exceed 100";
				}
				else if( !checkRespPercent() ) 
				{
					args.IsValid=false;
					goalsTotalValidator.ErrorMessage="Addition of all percentage you entered for responsiblity should not exceed 100";	
				}
			}
			catch(Exception ex)
			{
				args.IsValid=false;
				goalsTotalValidator.ErrorMessage= ex.Message;
			}
		}

		/// <summary>
		/// Sums the posted goalN values for as many goals as the session list holds. Equal to 100
		/// passes: 50+30+20 is accepted, 50+30+30 = 110 is rejected.
		/// </summary>
		private bool checkGoalPercentage()
		{
			ArrayList arrGoalList  = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL",Session);
			try
			{
				double nTotal=0;
				// Field names are 1-based, so the loop starts at 1 and includes the list count.
				for(int i=1;i<=arrGoalList.Count;i++)
				{
					string str= "goal" + i; 
					string strGoal= string.Empty ; 
					strGoal = this.Request[str];
					nTotal = nTotal + Convert.ToDouble(strGoal);
				}
				if(nTotal>100)
				{
					goalsTotalValidator.ErrorMessage="Addition of all percentage you entered for each goal should not exceed 100";
					return false;
				}
			}
			catch(Exception ex)
			{
				// A missing session list or non-numeric input ends up here, and the check reports
				// failure.
				ErrorHandler.HandleError(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// For each goal with responsibilities, sums its posted responsibility percentages and
		/// fails as soon as one goal's total is over 100.
		/// </summary>
		private bool checkRespPercent()
		{
			try
			{
				ArrayList arrGoalList  = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("GOAL",Session);
				for(int i=0;i< arrGoalList.Count;i++)
				{
					PositionObjectives posTemp = null ; 
					posTemp = (PositionObjectives)arrGoalList[i];
					ArrayList arrayTemp = null; 
					arrayTemp = posTemp.ObjectiveResp;
					// A goal with no responsibility list adds nothing and cannot fail.
					if(null == arrayTemp)
						continue;
					double nTotal=0;
					
					for(int j=0;j < arrayTemp.Count ; j++)
					{
						string strResp= null ; 

						// Only the first three goals have field names. For a later goal strResp
						// stays null, converts to 0, and that goal's total stays 0.
						if(0 == i )
						{
							string strRespTemp = string.Empty ; 
							strRespTemp = "goal1Res"+(j+1); 
							strResp= this.Request[strRespTemp];
						}
						else if( 1 == i )
						{
							string strRespTemp = string.Empty ; 
							strRespTemp = "goal2Res"+(j+1); 
							strResp= this.Request[strRespTemp];
						}
						else if( 2 == i )
						{
							string strRespTemp = string.Empty ; 
							strRespTemp = "goal3Res"+(j+1); 
							strResp= this.Request[strRespTemp];
						}

						// Blank or missing fields count as 0, while non-numeric text throws and is
						// caught below as a failure.
						double n= Convert.ToDouble(strResp);
						nTotal= n + nTotal;
					}
					// Each goal is checked on its own, so the responsibilities of two goals may
					// each add up to 100.
					if(nTotal > 100)
					{
						goalsTotalValidator.ErrorMessage = "Addition of all percentage you entered for responsiblity should not exceed 100" ;
						return false ; 
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
				return false;
			}
			return true ; 
		}
		#endregion

	}
}
