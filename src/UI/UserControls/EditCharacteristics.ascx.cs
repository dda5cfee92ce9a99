/*
 * Builds an HTML table of a company's characteristics from a session list, one percentage input
 * per row named txtSearchRating plus the row index, with up/down images and a total row. Each
 * render also stores a matching list of RankingDisplayCharacteristics in Session["RATINGLIST"].
 * The validator and the save handler later pair posted input i with entry i of that list. On
 * postback Page_Load validates and re-renders before the button's Click event runs, so
 * SaveNClose_Click sees both the validator result and a freshly stored list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrilaBexExceptionHandler;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;

namespace UI.UserControls
{
	/// <summary>
	///		Summary description for EditCharacteristics.
	/// </summary>
	public class EditCharacteristics : System.Web.UI.UserControl
	{
		protected string strCharacteristics;
		public System.Web.UI.WebControls.CustomValidator valCustPercentage;
		private System.Collections.ArrayList arrRankingObj = null;
		protected System.Web.UI.WebControls.Button btnSaveNClose;

		public int noOfTextBox=0;
		public int ItemCount=0;
		public int ItemTotal=0;
	
	
		/// <summary>
		/// Page.Validate runs during Load on postback, so valCustPercentage.IsValid is already
		/// decided when the click handler checks it.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				renderCharacteristics();
			}
			else
			{
				Page.Validate();
				renderCharacteristics();
			}
		}

		#region Local class

		/// <summary>
		/// Holds one row's text, percentage and Sid. The Sid is the key used when the row is saved.
		/// </summary>
		public class RankingDisplayCharacteristics
		{
			private string description;
			public string Description
			{
				get  {return description ;}
				set  {description = value ;}
			}	

			private decimal percentage; 
			public decimal Percentage 
			{
				get {return percentage;}
				set {percentage = value;}
			}

			private int sid;
			public int Sid
			{
				get {return sid;}
				set {sid = value;}
			}

		}

		#endregion

		public void renderCharacteristics()
		{
			try
			{
				ArrayList alist = (ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("CHARACTERISTICS",Session);		
				// A missing session value converts to 0, so the header then shows "0 %".
				int totCharPercentage = Convert.ToInt32(Session["CHAR_PERCENTAGE"]);
				StringBuilder strb=null;
				strb= new StringBuilder();
				strb.Append("<table border=1 cellspacing=0 cellpadding=0 bgcolor=#ffff99 bordercolor=#ffffff>") ;
				strb.Append("<TR><TD bgcolor=#ffcc00 colspan=4><font face=verdana size=1>&nbsp;<b>Characteristics</b>&nbsp; " + totCharPercentage +" %<br>&nbsp; </font></TD></TR>") ;
				strb.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Characteristics</b></font></td>") ;
				strb.Append("<td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td>");
				strb.Append("<td bgcolor=#6699ff colspan=2></td>");
				strb.Append("</tr>") ;
				if(null!=alist)
				{
					RankingDisplayCharacteristics rankingDisCharObj=null;
					ItemCount=alist.Count;
					for(int cntr=0; cntr<alist.Count;cntr++)
					{
						PositionCharacter prtChrtr=null;
						prtChrtr=(PositionCharacter)alist[cntr];
						
						rankingDisCharObj=new RankingDisplayCharacteristics();
						rankingDisCharObj.Description=prtChrtr.strength;
						rankingDisCharObj.Percentage=prtChrtr.Percentage;
						rankingDisCharObj.Sid=prtChrtr.TypeRatingSid;
						
						string updownBuildControl= GetUPDownDontrol(cntr);			
						// On first load the stored percentage is written unquoted. On postback the
						// posted text is echoed back, attribute-encoded and quoted, so entered
						// values survive the round trip even when they fail validation.
						if(!IsPostBack)
						{
							strb.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>"+HttpUtility.HtmlEncode(rankingDisCharObj.Description)+"</font></td>") ;
							strb.Append("<td bgcolor=#99ccff width=83 ><input type=text name=txtSearchRating"+cntr+"  size=2 value="+rankingDisCharObj.Percentage+" onBlur='CalcTotal();' >" + updownBuildControl + "<td bgcolor=#99ccff><font face=verdana size=1 color=black>%</font></td>");
						}
						else
						{
							string formRating="txtSearchRating"+cntr;
							strb.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>"+HttpUtility.HtmlEncode(rankingDisCharObj.Description)+"</font></td>") ;
							strb.Append("<td bgcolor=#99ccff width=83><input type=text name=txtSearchRating"+cntr+"  size=2 value=\""+HttpUtility.HtmlAttributeEncode(Request[formRating])+"\">" + updownBuildControl + "<td bgcolor=#99ccff><font face=verdana size=1 color=black>%</font></td>");
						}
						// The list is created only when there is at least one row. With no
						// characteristics the session key is set to null, and the validator and
						// save handler then do nothing.
						if(null==arrRankingObj)
						{
							arrRankingObj= new ArrayList();
						}
						arrRankingObj.Add(rankingDisCharObj); 
					}
				}
				
				Session.Add("RATINGLIST",arrRankingObj);
				strb.Append(buildTotalRow());
				strb.Append("</table>");
				strCharacteristics=strb.ToString();
			}

			catch(Exception exp)
			{
				// A render failure surfaces through the validator's message, and the save button
				// is hidden.
				valCustPercentage.IsValid = false;
				valCustPercentage.ErrorMessage=exp.Message;
				btnSaveNClose.Visible=false;
			}

		}

		private string BuildUpControl(int ID)
		{
			string linkcontrol, imgname;
			imgname = "id=imgUP_" + ID +	" name=imgUP_" + ID ;
			linkcontrol = " <img " + imgname + " src='../../images/up.gif' border = 0 onclick='UpClick(" + ID + ");'>";
			return linkcontrol;
		}

		private string BuildDownControl(int ID)
		{
			string linkcontrol, imgname;
			imgname = "id=imgUP_" + ID +	" name=imgUP_" + ID ;
			linkcontrol = " <img " + imgname + " src='../../images/down.gif' border = 0 onclick='DownClick(" + ID + ");'>";
			return linkcontrol;
		}

		/// <summary>
		/// Builds one table cell holding a small two-row table, down image above up image, each
		/// calling a client function with the row index.
		/// </summary>
		private string GetUPDownDontrol(int ID)
		{
			string linkcontrol;
			linkcontrol = "<td bgcolor=#99ccff><table border=0><tr><td>" + BuildDownControl(ID) +"</td></tr>";
			linkcontrol = linkcontrol + "<tr><td>" + BuildUpControl(ID) +"</td></tr></table></td>";
			return linkcontrol;

		}

		/// <summary>
		/// The total field is read-only and the server leaves its value empty.
		/// </summary>
		private string buildTotalRow()
		{
			string linkcontrol;
			linkcontrol="<tr><td width=138 bgcolor=#eeeeee><font face=verdana size=1 color=black><B>Total %</B><br>(Must Equal 100)</font></td>";
			linkcontrol=linkcontrol + "<td colspan=3 bgcolor=#eeeeee><input style='FONT-WEIGHT: bold; color: red;' type='text' id='total' value='' readonly size=2><B><font face=verdana size=1 color=black>%</font></B></td></tr>";
			return linkcontrol;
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
			this.valCustPercentage.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.valCustPercentage_ServerValidate);
			this.btnSaveNClose.Click += new EventHandler(this.SaveNClose_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Each posted value is converted with Convert.ToInt32, where a missing field gives 0, and
		/// saved against the Sid at the same index. A non-numeric value throws inside the loop, so
		/// rows before it are already saved and later rows are not.
		/// </summary>
		private void updateSearchRating(ArrayList updatedRatingList)
		{
			try
			{
				for(int i=0; i<updatedRatingList.Count; i++)
				{
					PositionSearchRating psRatingObj=new PositionSearchRating();
					RankingDisplayCharacteristics rankingDisCharObj=(RankingDisplayCharacteristics)updatedRatingList[i];
					string formRatingString="txtSearchRating"+i;
					string strUIRating=Request[formRatingString];
					psRatingObj.RespWeightage=Convert.ToInt32(strUIRating);
					psRatingObj.Sid=rankingDisCharObj.Sid;
					CompanyDBUtil.UpdatePositionSearchRating(psRatingObj);
				}
			}
			catch(Exception exp)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
			}
		}

		/// <summary>
		/// Saves only when validation passed. Any exception is swallowed without feedback.
		/// </summary>
		private void SaveNClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(valCustPercentage.IsValid)
				{
					ArrayList alist=null;
					alist=(ArrayList)Session["RATINGLIST"];
					if(null!=alist)
					{
						updateSearchRating(alist);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sums the posted inputs for every stored row and fails only when the total exceeds 100,
		/// for example 40 + 50 + 20 = 110 fails while 40 + 50 = 90 passes.
		/// </summary>
		protected void valCustPercentage_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			try
			{
				int totPer=0;
				ArrayList alist=null;
				alist=(ArrayList)Session["RATINGLIST"];
				if(null!=alist)
				{
					for(int i=0; i<alist.Count; i++)
					{
						string formRatingString="txtSearchRating"+i;
						string strUIRating=Request[formRatingString];
						int IntUIRating=Convert.ToInt32(strUIRating);
						totPer=IntUIRating+totPer; 
					}
					if(totPer>100)
					{
						args.IsValid = false;
						valCustPercentage.IsValid = false;
						valCustPercentage.ErrorMessage="Addition of all percentage you entered should not exceed 100";
					}
				}
			}
			catch(Exception exp)
			{
				// Unparseable input, such as non-numeric text, lands here. It fails validation; the
				// save button stays so the input can be corrected.
				args.IsValid = false;
				valCustPercentage.IsValid=false;
				valCustPercentage.ErrorMessage=exp.Message;
			}
		}
		
	}
}
