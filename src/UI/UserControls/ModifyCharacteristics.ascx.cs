/*
 * A user control that lists a company's characteristics with an editable percentage box per row
 * and saves the new percentages. renderCharacteristics reads the characteristics from the company
 * session item, writes the table HTML into strCharacteristics, and stores one display object per
 * row in Session["RATINGLIST"]. Box i is named txtSearchRating{i} and matches list index i. On
 * postback the validator sums the posted boxes against that list, and the save handler updates
 * each rating by Sid. It then writes script that reloads the opener window and closes this one,
 * and row order must stay the same between render and postback.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;
using System.Collections;
using BrilaBex.UI.Templates;
using com.brilabex.template;

namespace UI.UserControls
{
	public class ModifyCharacteristics : System.Web.UI.UserControl
	{
		public int noOfTextBox=0;
		/// <summary>
		/// Holds the HTML table built by renderCharacteristics; it stays unset on a valid postback
		/// because the table is not rebuilt then.
		/// </summary>
		protected string strCharacteristics;
		public System.Web.UI.WebControls.CustomValidator valCustPercentage;
		protected System.Web.UI.WebControls.Button btnSaveNClose;
		/// <summary>
		/// Collects the display objects for the current render. It stays null when there are no
		/// characteristics, and that null is what gets stored in session.
		/// </summary>
		private System.Collections.ArrayList arrRankingObj = null;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(!IsPostBack)
			{
				renderCharacteristics();
			}
			else
			{
				// Validation runs here in Load, before the click handler, so SaveNClose_Click can
				// rely on valCustPercentage.IsValid. An invalid postback rebuilds the table from
				// the posted values so the user can correct them. A valid one keeps the session
				// list from the earlier render for saving.
				this.Page.Validate();
				if(!(this.Page.IsValid))
				{
					renderCharacteristics();
				}
			}	
		}
		
		
		public void renderCharacteristics()
		{
			try
			{
				System.Collections.ArrayList charArray = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("CHARACTERISTICS",Session);
				// Convert.ToInt32 gives 0 when the session entry is missing.
				int percentage = Convert.ToInt32(Session["CHAR_PERCENTAGE"]);
				System.Text.StringBuilder strToAppend=null;
				strToAppend=new System.Text.StringBuilder();
				
				strToAppend.Append("<table border=1 cellspacing=0 cellpadding=0 width=267 bgcolor=#ffff99 bordercolor=#ffffff>");
				strToAppend.Append("<TR><TD bgcolor=#ffcc00 width=267 colspan=3><font face=verdana size=1>&nbsp;<b>Characteristics</b>&nbsp; "+percentage+" %<br>&nbsp; </font></TD></TR>");
				strToAppend.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Characteristics</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td></tr>");
				
				if(null!=charArray)
				{
					RankingDisplayCharacteristics displayObj =null;
					
					for(int i=0;i<charArray.Count;i++)
					{
						PositionCharacter characterObj=null;
						characterObj=(PositionCharacter)charArray[i];
						
						displayObj=new RankingDisplayCharacteristics();
						displayObj.Description=characterObj.strength;
						displayObj.Percentage=characterObj.Percentage;		
						displayObj.Sid=characterObj.TypeRatingSid;
						
						// The first render shows the stored percentages; a postback shows what the
						// user typed, attribute-encoded and quoted.
						if(!IsPostBack)
						{
							strToAppend.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>"+HttpUtility.HtmlEncode(displayObj.Description)+"</font></td>");
							strToAppend.Append("<td width=55 bgcolor=#99ccff><input type=text name=txtSearchRating"+i+"  size=2 value="+displayObj.Percentage+"><font face=verdana size=1 color=black>%</font></td>");
						}
						else
						{
							string strTextboxname="txtSearchRating"+i;
							
							strToAppend.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>"+HttpUtility.HtmlEncode(displayObj.Description)+"</font></td>");
							strToAppend.Append("<td width=55 bgcolor=#99ccff><input type=text name=txtSearchRating"+i+"  size=2 value=\""+HttpUtility.HtmlAttributeEncode(Request[strTextboxname])+"\"><font face=verdana size=1 color=black>%</font></td>");
						
						}
						if(null == arrRankingObj)
						{
							arrRankingObj = new ArrayList();
						}					
						arrRankingObj.Add(displayObj);			
				
					}
				}
				
				// Overwrites the list on every render, so validation and saving see the rows of
				// the latest table.
				Session.Add("RATINGLIST",arrRankingObj);
				strToAppend.Append("</table>");
				strCharacteristics=strToAppend.ToString();
			}
			catch(Exception e)
			{
				// Any render error is reported through the validator, and the save button is
				// hidden.
				valCustPercentage.IsValid = false;
				valCustPercentage.ErrorMessage = e.Message;
				btnSaveNClose.Visible=false;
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
			this.valCustPercentage.ServerValidate+=new ServerValidateEventHandler(valCustPercentage_ServerValidate);
			this.btnSaveNClose.Click += new System.EventHandler(this.SaveNClose_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// One table row: the characteristic's text, its percentage, and the TypeRatingSid used as
		/// the key when saving.
		/// </summary>
		public class RankingDisplayCharacteristics
		{	
			private String description;
			public String Description
			{
				get{ return description;}
				set{ description = value; }
			}			
			private decimal percentage;
			public decimal Percentage
			{
				get{ return percentage;}
				set{ percentage = value; }
			}	
			private int sid;
			public int Sid
			{
				get{ return sid;}
				set{ sid = value;}	
			}	
		}
     /// <summary>
     /// Reads box i for list entry i, converts it to an int weight, and updates that row by Sid,
     /// one call per row. A missing box gives 0. Non-numeric text throws FormatException, which is
     /// logged and rethrown, and rows before it stay updated.
     /// </summary>
     private  void updateSearchRating(ArrayList updatedRatingList)
			{    
			  try
			  {
			    for(int i=0;i<updatedRatingList.Count;i++)
			      {   
			       PositionSearchRating srchRatingObj=new PositionSearchRating();
			       
			        RankingDisplayCharacteristics obj = (RankingDisplayCharacteristics)updatedRatingList[i];
                    string strTextboxName ="txtSearchRating"+i;
			        string strSearchRating = Request[strTextboxName];
			        srchRatingObj.RespWeightage=Convert.ToInt32(strSearchRating);
			        srchRatingObj.Sid=obj.Sid;
			        CompanyDBUtil.UpdatePositionSearchRating(srchRatingObj);
                  }
			    }
			  catch(Exception generalSaveEx)
			  {
			    //Handling general errors
			    ErrorHandler.HandleError(generalSaveEx);
			    throw;
			   }
     }
     private void SaveNClose_Click(object sender, System.EventArgs e)
     {
         try
         {
             // Set by Page.Validate during Load. If updateSearchRating throws, the empty catch
             // swallows it and no closing script is written, so the popup stays open.
             if (valCustPercentage.IsValid)
             {
                 System.Collections.ArrayList updatedRatingList = null;
                 updatedRatingList = (ArrayList)Session["RATINGLIST"];
                 if (!(null == updatedRatingList))
                 {
                     updateSearchRating(updatedRatingList);
                 }
                 // Reloads the page that opened this window so it shows the new ratings, then
                 // closes the popup.
                 string strScript = "<script language='JavaScript'>";
                 strScript += " window.opener.location.href = window.opener.location.href; ";
                 strScript += " window.close(); ";
                 strScript += " </script> ";
                 Response.Write(strScript);
             }
         }
         catch
         {}
     }

     /// <summary>
     /// Adds up every posted box for the rows in the session list and fails above 100. Boxes of 40,
     /// 35 and 30 give 105 and are refused, while 40, 35 and 25 give exactly 100 and pass. A box
     /// missing from the form counts as 0, and an empty or non-numeric box throws, which fails the
     /// check with the exception's message.
     /// </summary>
     protected void valCustPercentage_ServerValidate(object source, ServerValidateEventArgs args)
     {
         try 
         {
             int addPercent = 0;
             System.Collections.ArrayList updatedRatingList = null;
                 updatedRatingList = (ArrayList)Session["RATINGLIST"];
                 // With no list in session, the sum stays 0 and args.IsValid keeps its default of
                 // true.
                 if (!(null == updatedRatingList))
                 {
                          for(int i=0;i<updatedRatingList.Count;i++)
			              {
                            string strTextboxName ="txtSearchRating"+i;
			                string strSearchRating = Request[strTextboxName];
			                int searchRating=Convert.ToInt32(strSearchRating);
			                addPercent=searchRating + addPercent;
                           }
               if(addPercent>100)
                           {
					        	args.IsValid = false;
						        valCustPercentage.IsValid = false;
						        valCustPercentage.ErrorMessage = "Addition of all percentage you entered should not exceed 100";

						
                           }
            }
         }
         catch(Exception Percentageex)
			{
				args.IsValid = false;
						valCustPercentage.IsValid = false;
						valCustPercentage.ErrorMessage = Percentageex.Message;
			}
     }
       
	}
}
