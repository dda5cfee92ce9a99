/*
 * Edits the organisational attributes of the position being built: company size, employee count,
 * environment, stage, style, coverage and industry type. On first load it fetches the
 * PositionCompany record for the session's POSITION_SID, copies it into the controls and caches it
 * in session as POSITION_COMPANY. Without a position id it sends the user back to the title step.
 * Back and Next both call save, which fills the cached entity (or a new one) from the controls,
 * inserts or updates it, and caches the returned object. Next also requires page validation and
 * then moves on to the reporting-structure step.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;	
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using scirecdotnet.Web.ListBoxes;
using BrilaBex.CommonClasses;

namespace BrilaBex.UI.Company
{
    public partial class OrganizationalAttributes : BaseCompany, BrilaBex.Interfaces.ICompany
    {
        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.TextBox txtUnitSize;
        protected System.Web.UI.WebControls.ListBox lstPrioritize;
        protected System.Web.UI.WebControls.Button btnBack;
        protected System.Web.UI.WebControls.Button btnNext_org;
        protected System.Web.UI.WebControls.RegularExpressionValidator regExpTotEmp;
        protected System.Web.UI.WebControls.DropDownList rdoListComSize;
        protected System.Web.UI.WebControls.DropDownList rdoListOrganizEnviron;
        protected System.Web.UI.WebControls.DropDownList rdoListOrganizStage;
        protected System.Web.UI.WebControls.DropDownList rdoListOrganizStyle;
        protected System.Web.UI.WebControls.DropDownList rdoListCoverage;
        protected System.Web.UI.WebControls.Button btnAddCategory;
        protected System.Web.UI.WebControls.Button btnRemoveCategory;
        protected System.Web.UI.WebControls.ListBox lstRank;
        protected System.Web.UI.WebControls.RangeValidator rngValUnitSize;
        protected System.Web.UI.WebControls.ListBox lstSelectedindustry;
        protected System.Web.UI.WebControls.Image imgQuestion;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdSelectedProvinces;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdSelectedIndustry;
        protected System.Web.UI.WebControls.DropDownList rdoListIndustryType;
        protected scirecdotnet.Web.ListBoxes.WebListBox_ProvinceMaster lstProvince;
        protected com.brilabex.template.ContentRegion body;
        protected com.brilabex.template.MasterPage MPContainer;

        private void Page_Load(object sender, System.EventArgs e)
        {
			Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");

            // Both buttons get the same script: it runs buildHiddenString on lstPrioritize with
            // hdSelectedProvinces and on lstSelectedindustry with hdSelectedIndustry before
            // submitting.
            btnBack.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstPrioritize'),hdSelectedProvinces);javascript:buildHiddenString(document.getElementById('lstSelectedindustry'),hdSelectedIndustry);");
			btnNext_org.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstPrioritize'),hdSelectedProvinces);javascript:buildHiddenString(document.getElementById('lstSelectedindustry'),hdSelectedIndustry);");

            // Help popups are attached on every request, including postbacks, using the
            // POSITION_COMPANY help records.
            ShowHelp("POSITION_COMPANY",this);
            if(!IsPostBack)
            {
                //Get positin sid from session
                object position_sid_object = null;
                position_sid_object = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
                // Redirect with false does not stop the request, but the else branch keeps the
                // loading code from running without an id.
                if(null == position_sid_object)
                {
                    Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
                }
                else
                {
                    // The session value is unboxed with (int), so it must have been stored as a
                    // boxed int; another type, such as a string, throws InvalidCastException here.
                    System.Collections.ArrayList positionArrayList = RetriveEntityByPositionId((int)position_sid_object,this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    if(!(null == positionArrayList))
                    {
                        //Reset GUI 
                        Brilabex.Admin.Biz.Entity.PositionCompany objPositionCompany = (Brilabex.Admin.Biz.Entity.PositionCompany)positionArrayList[0];
                        // Only the first record of the list is shown and cached.
                        BuildGUIFromEntity(objPositionCompany);

                        //Save Company position in Session
                        BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_COMPANY",Session,objPositionCompany);
                    }
                }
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
			rdoListOrganizEnviron.SelectedIndexChanged += new System.EventHandler(this.rdoListOrganizEnviron_SelectedIndexChanged);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext_org.Click += new System.EventHandler(this.btnNext_org_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		
        }
        #endregion
        /// <summary>
        /// A zero in Size, Environment, Stage, Style, Coverage or TypeOfIndustry counts as not set
        /// and leaves that list's current selection, while NumOfEmployees is written even when it
        /// is 0. Setting SelectedValue to a value a list lacks throws. The handler logs it, and the
        /// fields after that one stay unset; for example, an unknown Stage leaves Style, Coverage
        /// and industry type at their defaults.
        /// </summary>
        public void BuildGUIFromEntity(Brilabex.Admin.Biz.Entity.PositionCompany objPositionCompany)
        {
            try
            {
                if(null == objPositionCompany)
                {
                    return;
                }
                
                //Company details

                if (objPositionCompany.Size != 0)
                    rdoListComSize.SelectedValue = Convert.ToString(objPositionCompany.Size);


                txtUnitSize.Text = Convert.ToString(objPositionCompany.NumOfEmployees);
                

                if (objPositionCompany.Environment != 0)
                    rdoListOrganizEnviron.SelectedValue = Convert.ToString(objPositionCompany.Environment);


                if (objPositionCompany.Stage != 0)
                    rdoListOrganizStage.SelectedValue = Convert.ToString(objPositionCompany.Stage);


                if (objPositionCompany.Style != 0)
                    rdoListOrganizStyle.SelectedValue = Convert.ToString(objPositionCompany.Style);


                if (objPositionCompany.Coverage != 0)
                    rdoListCoverage.SelectedValue = Convert.ToString(objPositionCompany.Coverage);

                


				if (objPositionCompany.TypeOfIndustry != 0)
					rdoListIndustryType.SelectedValue = Convert.ToString(objPositionCompany.TypeOfIndustry);
            }
            catch(Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// A field whose control is empty keeps the entity's existing value, so a cached entity
        /// keeps stored values that were left blank. Each list value goes through Convert.ToByte
        /// and must be 0 to 255; "300" overflows, is logged, and the later fields are not copied.
        /// </summary>
        public void BuildEntityFromGUI(Brilabex.Admin.Biz.Entity.PositionCompany objPositionCompany)
        {
            try
            {
                if(null==objPositionCompany)return;

				// JobPositionSid is set before any control is read. Unboxing throws when
				// POSITION_SID is missing, and the handler then logs it, so no field is copied.
				objPositionCompany.JobPositionSid = (int)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
                
                //Company details
				if(rdoListComSize.SelectedValue!=string.Empty)
                {
					objPositionCompany.Size = Convert.ToByte(rdoListComSize.SelectedValue);
                }
                if(txtUnitSize.Text!=string.Empty)
                {
					objPositionCompany.NumOfEmployees = Convert.ToInt32(txtUnitSize.Text);
                }

                if(rdoListOrganizEnviron.SelectedValue!=string.Empty)
                {
					objPositionCompany.Environment = Convert.ToByte(rdoListOrganizEnviron.SelectedValue);
                }

                if(rdoListOrganizStage.SelectedValue!=string.Empty)
                {
					objPositionCompany.Stage = Convert.ToByte(rdoListOrganizStage.SelectedValue);
                }

                if(rdoListOrganizStyle.SelectedValue!=string.Empty)
                {
					objPositionCompany.Style = Convert.ToByte(rdoListOrganizStyle.SelectedValue);
                }

                if(rdoListCoverage.SelectedValue!=string.Empty)
                {
					objPositionCompany.Coverage = Convert.ToByte(rdoListCoverage.SelectedValue);
                }

                if(rdoListIndustryType.SelectedValue!=string.Empty)
                {
					objPositionCompany.TypeOfIndustry = Convert.ToByte(rdoListIndustryType.SelectedValue);
                }
            }
            catch(Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }

        }

        public void CreateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject){	try{ }catch(Exception ex){BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);}}
        public void UpdateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject){	try{ }catch(Exception ex){BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);}}
        public void DeleteEntity(int iPrimaryKey){try{}catch(Exception ex){BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);}}

        /// <summary>
        /// Fetches the PositionCompany list for the position and caches its first element under
        /// POSITION_COMPANY. On failure the error is logged and the list obtained so far, or null,
        /// is returned. An empty list makes the [0] access throw into the same handler, and the
        /// empty list is returned.
        /// </summary>
        public System.Collections.ArrayList RetriveEntityByPositionId(int iPositionSid,string lingo)
        {
            System.Collections.ArrayList positionCompanyAL = null;
            try
            {
                Brilabex.Admin.Biz.Entity.PositionCompany objPositionCompany = null;
                positionCompanyAL = BrilaBex.DBUtils.CompanyDBUtil.retrievePositionCompany(iPositionSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                if (!(null == positionCompanyAL))
                {
                    objPositionCompany = (Brilabex.Admin.Biz.Entity.PositionCompany)positionCompanyAL[0];
                    BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_COMPANY", Session, objPositionCompany);
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
            return positionCompanyAL;
        }


        public Brilabex.Admin.Biz.Entity.BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey){return null;}

        /// <summary>
        /// Reuses the entity cached under POSITION_COMPANY, so an existing record is updated rather
        /// than inserted again; a missing cache entry starts a fresh entity.
        /// </summary>
        public void save()
        {
            Brilabex.Admin.Biz.Entity.PositionCompany objPositionCompany = (Brilabex.Admin.Biz.Entity.PositionCompany)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_COMPANY",Session);
            if (null == objPositionCompany)
            {
                objPositionCompany = new Brilabex.Admin.Biz.Entity.PositionCompany();
            }

            BuildEntityFromGUI(objPositionCompany);

            //Create or update position company
            if(-1 == objPositionCompany.Sid)
            {
				// A Sid of -1 marks an entity with no stored record, so this branch inserts it
				// after setting the position id again.
				int position_sid = (int)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
				objPositionCompany.JobPositionSid = position_sid;
                objPositionCompany = BrilaBex.DBUtils.CompanyDBUtil.insertPositionCompany(objPositionCompany);
            }
            else
            {
                
				objPositionCompany = BrilaBex.DBUtils.CompanyDBUtil.updatePositionCompany(objPositionCompany);
            }
            // The object returned by the insert or update replaces the cached one, so the next
            // save works from whatever Sid the database call returned.
            BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_COMPANY",Session,objPositionCompany);
        }




        private void btnNext_org_Click(object sender, System.EventArgs e)
        {
            // The page validators, such as regExpTotEmp and rngValUnitSize, must pass before
            // anything is saved or the page moves on.
            if ( this.Page.IsValid )
            {
                save();

				Response.Redirect("~/UI/Company/NewJob/ReportingStructure.aspx", false);  
            }
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
			// Back saves without checking page validity, then returns to the title step.
			save();
            Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
        }

       private void rdoListOrganizEnviron_SelectedIndexChanged(object sender, System.EventArgs e)
       {
       }
   }
}//namespace BrilaBex.UI.Company
