/*
 * Renders an editable table of the company's winning attributes, validates the posted percentages
 * and saves them. On each load, renderWinnAttributes builds the table HTML from the company
 * session list and stores a parallel display list under the "WINN_ATTRIBUTES_LIST" session key.
 * Each row's textbox is named txtSearchRating plus its index, so a posted box and a session-list
 * entry match only by position. On postback, Page_Load calls Page.Validate before re-rendering, so
 * the sum check reads the list stored by the previous request. The click handler then writes each
 * posted value through updateSearchRating.
 */
namespace UI.UserControls {
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Collections;
    using BrilaBex.CommonClasses;
    
    
    public class EditWinAttributes : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Button SaveNClose;
        /// <summary>
        /// Holds the finished table markup from renderWinnAttributes; on a render failure it keeps
        /// its prior value, which is null unless something else has set it.
        /// </summary>
        protected string strWinnAttributes ;
        protected System.Web.UI.WebControls.CustomValidator valCustWinAttrib;
        /// <summary>
        /// Created lazily on the first row and filled during this request only; it stays null when
        /// the company list is null or empty.
        /// </summary>
        private ArrayList arrWinnAttrib = null ;



        #region UI Controls

        private void Page_Load(object sender, System.EventArgs e)
        {
            if(false == IsPostBack)
            {
                renderWinnAttributes();
            }
            else
            {
                // Runs the server validator before renderWinnAttributes overwrites
                // "WINN_ATTRIBUTES_LIST", so the sum check uses the list order the browser was
                // given last time. This also sets valCustWinAttrib.IsValid before SaveNClose_Click
                // checks it.
                Page.Validate();
                renderWinnAttributes();

            }
        }

        public  void  renderWinnAttributes()
        {
            try
            {
                ArrayList arrPositionWinnAttrib = null;
                arrPositionWinnAttrib = ((ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("WINN_ATTRUBUTES", Session));
                // Convert.ToInt32 returns 0 for a missing session value, so the header then shows
                // 0 %.
                int iPercentage = Convert.ToInt32(Session["WINATTRIB_PERCENTAGE"]);
                
                System.Text.StringBuilder builder = null;
                builder = new System.Text.StringBuilder();
                builder.Append("<table border=1 cellspacing=0 cellpadding=0 width=267 bgcolor=#ffff99 bordercolor=#ffffff>");
                builder.Append("<TR><TD bgcolor=#ffcc00 width=267 colspan=3><font face=verdana size=1>&nbsp;<b>Winning Attributes</b>&nbsp;"+ iPercentage +" %<br>&nbsp;</font></TD></TR>");
                builder.Append("<tr height=22><td bgcolor=#6699ff><font face=verdana size=1 color=black><b>Characteristics</b></font></td><td bgcolor=#6699ff><font face=verdana size=1 color=black><B>%</b></font></td></tr>");
                
                if(null != arrPositionWinnAttrib)
                {
                    RankingDisplayWinningAttributes objRankingDisplayWinnAttrib = null;
                    // The loop index i names the textbox. Validation and saving rely on the same
                    // index pointing to the same attribute, which holds only while the company
                    // list keeps its order between requests.
                    for(int i = 0 ; i < arrPositionWinnAttrib.Count ; i++)
                    {
                        Brilabex.Admin.Biz.Entity.PositionWinningAttributes objPositionRating = null;
                        objPositionRating = ((Brilabex.Admin.Biz.Entity.PositionWinningAttributes)arrPositionWinnAttrib[i]);
                            
                        objRankingDisplayWinnAttrib = new RankingDisplayWinningAttributes();
                        objRankingDisplayWinnAttrib.Description = objPositionRating.WinningAttributesSidDescription;
                        objRankingDisplayWinnAttrib.Percentage = objPositionRating.Percentage;
                        // Sid comes from TypeRatingSid, and that is the key updateSearchRating
                        // saves against.
                        objRankingDisplayWinnAttrib.Sid = objPositionRating.TypeRatingSid;
                        //Retrieve the data on "GET" request
                        if (!IsPostBack)
                        {
                            builder.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>" + HttpUtility.HtmlEncode(objRankingDisplayWinnAttrib.Description) + "</font></td>");
                            
                            builder.Append
                                ("<td width=55 bgcolor=#99ccff><input type=text name=txtSearchRating" + 
                                i
                                + "  size=2 value=" 
                                + (objRankingDisplayWinnAttrib.Percentage) 
                                + "><font face=verdana size=1 color=black>%</font></td>"
                                	);
                        }
                        else
                        {
                            string textBoxId ="txtSearchRating"+ i ;

                            // On postback, the box shows what the user typed, not the stored
                            // percentage, so entries survive a failed validation.
                            string currentPosition = Request[textBoxId];
                            
                            builder.Append("<tr height=30><td width=138 bgcolor=#99ccff><font face=verdana size=1 color=black>" + HttpUtility.HtmlEncode(objRankingDisplayWinnAttrib.Description) + "</font></td>");
                            
                            builder.Append
                                ("<td width=55 bgcolor=#99ccff><input type=text name=txtSearchRating" + 
                                i
                                + "  size=2 value=\"" 
                                + HttpUtility.HtmlAttributeEncode(currentPosition)
                                + "\"><font face=verdana size=1 color=black>%</font></td>"
                                	);
                        }
                        if(null == arrWinnAttrib)
                        {
                            arrWinnAttrib = new ArrayList();
                        }
                        arrWinnAttrib.Add(objRankingDisplayWinnAttrib);
                    }
                }
                // Stored even when arrWinnAttrib is null. The validator and click handler then
                // skip all work because of their null checks.
                Session.Add("WINN_ATTRIBUTES_LIST", arrWinnAttrib);
                builder.Append("</table>");
                strWinnAttributes = builder.ToString();
            }
            catch(Exception ex)
            {
                // Any render failure shows the exception text through the validator and hides the
                // save button, so a half-built table cannot be submitted.
                valCustWinAttrib.IsValid = false;
                valCustWinAttrib.ErrorMessage = ex.Message;
                SaveNClose.Visible = false;
            }
        } 

        #endregion
        #region Web Form Designer generated code

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.valCustWinAttrib.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.valCustWinAttrib_ServerValidate);
            this.SaveNClose.Click += new System.EventHandler(this.SaveNClose_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        #region Event Handler Functions

        private void SaveNClose_Click(object sender, System.EventArgs e)
        {
            // IsValid already reflects the Page.Validate call in Page_Load, so a sum above 100 or
            // a parse failure blocks the save.
            if(true == valCustWinAttrib.IsValid)
            {
                try
                {
		            ArrayList updatedRatingList = null;
                    updatedRatingList = ((ArrayList)Session["WINN_ATTRIBUTES_LIST"]);
                    if(null != updatedRatingList)
                    {
                        // Uses the list stored during this request's render, which has the same
                        // length as the rows just sent back.
                        updateSearchRating(updatedRatingList);
                        
                    }
                }
                	
                catch(Exception exHandler)
                {
                    ErrorHandler.HandleError(exHandler);
                }	
            }
        }
        #endregion

        #region Functions and helper methods

        /// <summary>
        /// Saves one PositionSearchRating per list entry, reading the posted box at the same index
        /// as the new RespWeightage. Each row is written by its own call, so an exception on row 2
        /// leaves rows 0 and 1 saved, skips the rest and is passed to ErrorHandler.
        /// </summary>
        private void updateSearchRating(ArrayList updatedRatingList)
        {
            try
            {
                for (int i = 0 ;i < updatedRatingList.Count ; i++) 
		        {
				    Brilabex.Admin.Biz.Entity.PositionSearchRating ratings = new Brilabex.Admin.Biz.Entity.PositionSearchRating();
				    RankingDisplayWinningAttributes objAttrib = (RankingDisplayWinningAttributes)updatedRatingList[i];
				    string textBoxId ="txtSearchRating"+ i ;

                    string currentPosition = Request[textBoxId];
                    // A missing field gives null, which converts to 0. Text such as "12.5" or "ab"
                    // throws and aborts the remaining rows.
                    int iPosition = Convert.ToInt32(currentPosition);

				    ratings.RespWeightage = iPosition;
                    ratings.Sid = objAttrib.Sid ;
                    BrilaBex.DBUtils.CompanyDBUtil.UpdatePositionSearchRating(ratings);
			    } 
            }
            catch(Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Sums the posted integer percentages for every row in the session list. For example, 40 +
        /// 35 + 30 = 105 fails, while 40 + 35 + 25 = 100 passes because only totals above 100 are
        /// rejected. With no session list, args keeps its default and the check passes.
        /// </summary>
        protected void valCustWinAttrib_ServerValidate(object source, ServerValidateEventArgs args)
        {
            try
            {
                int iTotal = 0;
                ArrayList updatedRatingList = null;
                updatedRatingList = ((ArrayList)Session["WINN_ATTRIBUTES_LIST"]);
                if(null != updatedRatingList)
                {
                    for(int i = 0 ; i < updatedRatingList.Count ; i++)
                    {
                        string textBoxId ="txtSearchRating"+ i ;

                        string currentPosition = Request[textBoxId];
                        // A non-integer entry throws here and lands in the catch block below,
                        // which fails validation with the conversion message instead of the sum
                        // message.
                        int iPosition = Convert.ToInt32(currentPosition); 

                        iTotal = iPosition + iTotal;
                    }
                    if (iTotal > 100)
                    {
                        args.IsValid = false;
                        valCustWinAttrib.IsValid = false;
                        valCustWinAttrib.ErrorMessage = "Addition of all percentage you entered should not exceed 100";
                    }
                }
            }
            catch(Exception exc)
            {
                args.IsValid = false;
                valCustWinAttrib.IsValid = false;
                valCustWinAttrib.ErrorMessage = exc.Message;
                // Hiding the button on a parse error means the user cannot save until the page is
                // reloaded without the bad input.
                SaveNClose.Visible = false;
            }
        }


        #endregion

        #region  Inner Class
        
        /// <summary>
        /// Display copy of one attribute, kept in session between render and save. Description and
        /// Percentage feed the table, and Sid identifies the record to update.
        /// </summary>
        public class RankingDisplayWinningAttributes
        {
            private string description;
            /// <summary>
            /// Decimal here, although the posted values are read back with Convert.ToInt32, so only
            /// whole numbers pass validation and saving.
            /// </summary>
            private decimal percentage;
            private int sid ;
           
            public int Sid
            {
                get { return sid ; }
                set { sid = value ;}
            }
            public string Description
            {
                get { return description ;}
                set { description = value ;}
            }
            public decimal Percentage
            {
                get { return percentage ;}
                set { percentage = value ;}
            }
        }
     
        #endregion
    }
}
