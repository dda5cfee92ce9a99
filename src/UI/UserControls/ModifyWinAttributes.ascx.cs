/*
 * Lets a company user adjust the percentage for each winning attribute of a position in a popup
 * window and save the new values. renderWinnAttributes builds the editing table as an HTML string
 * from the session list WINN_ATTRUBUTES. It names each text box txtSearchRating plus its index and
 * stores a matching list under WINN_ATTRIBUTES_LIST. Validation and saving read the posted boxes
 * by that same index against that list. On a valid save, each rating is written through
 * CompanyDBUtil, the opener window is reloaded and the popup closes.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

using Brilabex.Admin.Biz.Entity;

namespace UI.UserControls
{
	/// <summary>
	///		Summary description for ModifyWinAttributes.
	/// </summary>
	public class ModifyWinAttributes : System.Web.UI.UserControl
	{
	
		#region Instance Member Variables        
		protected System.Web.UI.WebControls.Button SaveNClose;
		/// <summary>
		/// Holds the rendered table markup and is set only when renderWinnAttributes runs.
		/// </summary>
		protected string strWinnAttributes;		
		protected System.Web.UI.WebControls.CustomValidator valCustWinAttrib;
		private ArrayList arrWinnAttrib = null;

		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// On postback the page is validated first, and the table is rebuilt only when
			// validation fails, so a valid Save does not render it again.
			if(!IsPostBack)
			{
				renderWinnAttributes();
			}
			else
			{
				this.Page.Validate();
			
				if(!this.Page.IsValid)
				{
					renderWinnAttributes();
				}
			}
		}

		#region Public Methods
		public void renderWinnAttributes()
		{	
			try
			{
				ArrayList weightAdjustmentArrayList = (System.Collections.ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("WINN_ATTRUBUTES", this.Session);
				// A missing percentage value in session converts to 0.
				int userpercentage = Convert.ToInt32(this.Session["WINATTRIB_PERCENTAGE"]);

				System.Text.StringBuilder  strHTML=null;
				strHTML=new System.Text.StringBuilder();
				strHTML.Append("<table border=1 cellspacing=0 cellpadding=0 width=267 bgcolor=#ffff99 bordercolor=#ffffff>");
				strHTML.Append("<TR><TD bgcolor=#ffcc00 width=267 colspan=3><font face=verdana size=1>&nbsp;<b>Winning Attributes</b>&nbsp;" + userpercentage + " %<br>&nbsp;</font></TD></TR>");
				strHTML.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Characteristics</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td></tr>");
	
				if(null!=weightAdjustmentArrayList)
				{  
					RankingDisplayWinningAttributes rankingDisplayWinnAttributes=null;

					for(int i=0;i<weightAdjustmentArrayList.Count;i++)
					{
						PositionWinningAttributes positionWinningAttributes=null;									
						positionWinningAttributes=(PositionWinningAttributes)weightAdjustmentArrayList[i];
						rankingDisplayWinnAttributes=new RankingDisplayWinningAttributes();
						rankingDisplayWinnAttributes.Description=positionWinningAttributes.WinningAttributesSidDescription;
						rankingDisplayWinnAttributes.Percentage=positionWinningAttributes.Percentage;						
						rankingDisplayWinnAttributes.Sid = positionWinningAttributes.TypeRatingSid;




						// On first load each box is filled from the stored Percentage. On postback
						// it is refilled from the posted text, attribute-encoded inside quotes, so
						// the user's entries survive a failed validation.
						if(!IsPostBack)
						{
							strHTML.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>"+HttpUtility.HtmlEncode(rankingDisplayWinnAttributes.Description)+"</font></td>");
							strHTML.Append("<td width=55 bgcolor=#99ccff><input type=text name=txtSearchRating"+i+"  size=2 value="+rankingDisplayWinnAttributes.Percentage+"><font face=verdana size=1 color=black>%</font></td>");
						}
						else
						{
							string strKey = "txtSearchRating"+i;
							string strData = (string)Request[strKey];
							strHTML.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>"+HttpUtility.HtmlEncode(rankingDisplayWinnAttributes.Description)+"</font></td>");
							strHTML.Append("<td width=55 bgcolor=#99ccff><input type=text name=txtSearchRating"+i+"  size=2 value=\""+HttpUtility.HtmlAttributeEncode(strData)+"\"><font face=verdana size=1 color=black>%</font></td>");
						}
						
						if(null==arrWinnAttrib)
						{
							arrWinnAttrib=new ArrayList();
						}

						// The list grows in the same order as the boxes, so item i matches the box
						// txtSearchRating i.
						arrWinnAttrib.Add(rankingDisplayWinnAttributes);

					}
				}

				// Overwrites the earlier list. With no source list, arrWinnAttrib stays null and
				// null is stored, which makes validation and saving skip their loops.
				Session.Add("WINN_ATTRIBUTES_LIST",arrWinnAttrib);

				strHTML.Append("</table>");
				strWinnAttributes=strHTML.ToString();
			}
			catch(Exception ex)
			{		
				// Any error shows its message through the validator and hides the Save button.
				valCustWinAttrib.IsValid=false;
				valCustWinAttrib.ErrorMessage = ex.Message;
				SaveNClose.Visible = false;														
			}

		}
		#endregion


		#region Web Controls
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.valCustWinAttrib.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.valCustWinAttrib_ServerValidate);
			this.SaveNClose.Click += new System.EventHandler(this.SaveNClose_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SaveNClose_Click(object sender, System.EventArgs e)
		{
			if(valCustWinAttrib.IsValid)
			{		
				try
				{
					ArrayList rankingDisplayWinnAttributesList=null;
																					
					rankingDisplayWinnAttributesList=(ArrayList)Session["WINN_ATTRIBUTES_LIST"];

					if(null!=rankingDisplayWinnAttributesList)
					{
						updateSearchRating(rankingDisplayWinnAttributesList);						
					}
					
					// Runs even when no list was found in session: the opener is reloaded and the
					// popup is closed.
					string _js = "<script language='JavaScript'>";
					_js+=" window.opener.location.href = window.opener.location.href; ";
					_js+=" window.close(); ";
					_js+=" </script> ";
					Response.Write(_js);
				}
				catch(Exception ex)
				{
					ErrorHandler.HandleError(ex);									
				}
			}
		}	

		private void updateSearchRating(ArrayList updatedRatingList)
		{
			try
			{
				for(int i=0;i<updatedRatingList.Count;i++)
				{
					Brilabex.Admin.Biz.Entity.PositionSearchRating  searchRating=new Brilabex.Admin.Biz.Entity.PositionSearchRating();
                    RankingDisplayWinningAttributes ratingObj = (RankingDisplayWinningAttributes)(updatedRatingList[i]);
					string strControlKey="txtSearchRating"+i;					
					string strControlText=(string)Request[strControlKey];					
					// A missing box converts to 0. Text that is not a number throws, the loop
					// stops there, and the ratings already written stay written.
					int respWeightage=Convert.ToInt32(strControlText);
					searchRating.RespWeightage=respWeightage;					
					// Sid carries the TypeRatingSid copied in renderWinnAttributes, which picks
					// the row to update.
					searchRating.Sid = ratingObj.Sid;
					CompanyDBUtil.UpdatePositionSearchRating(searchRating);
				
				}
				
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);	
			}
		}

				
		protected void valCustWinAttrib_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			try
			{
			
				int value=0;
                ArrayList ratingArrayList = (ArrayList)Session["WINN_ATTRIBUTES_LIST"];

                if (null != ratingArrayList)
                {
                    for (int i = 0; i < ratingArrayList.Count; i++)
                    {
                        string strKey = "txtSearchRating" + i;
                        string strCntrlText = (string)Request[strKey];
                        int num = Convert.ToInt32(strCntrlText);
                        value = num + value;
                    }

                    // Only the sum is checked: 40, 35 and 30 add up to 105 and fail, while 40, 35
                    // and 25 make 100 and pass. Empty or non-numeric text throws and is reported
                    // as invalid with the exception's message.
                    if (value > 100)
                    {
                        args.IsValid = false;
                        valCustWinAttrib.IsValid = false;
                        valCustWinAttrib.ErrorMessage = "Addition of all percentage you entered should not exceed 100";
                    }
                }
			}
			catch(Exception ex)
			{
				args.IsValid = false;		
				valCustWinAttrib.IsValid=false;
				valCustWinAttrib.ErrorMessage = ex.Message;
			}
		}
			#endregion

		#region Public Classes
		/// <summary>
		/// Carries one attribute's description, percentage and rating id from rendering to saving
		/// through session.
		/// </summary>
		public class RankingDisplayWinningAttributes
		{
			private string description;
			private decimal percentage ;
            private int sid;
	
            public int Sid
            {
                get
                {
                    return this.sid;
                }
                set
                {
                    this.sid = value;
                }
            }

			public string Description
			{
				get {return description;}
				set {description=value;}
			}

			public decimal Percentage
			{
				get {return percentage;}
				set {percentage=value;}
			}
		}
		#endregion



	}
}
