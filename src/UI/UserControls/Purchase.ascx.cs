/*
 * Lets the company in session pick per-job enhancements for its job postings, prices them, and
 * starts the purchase. On first load, PopulateCompanyInformation reads the company's saved
 * enhancement flags and remaining posting balance from the database, and loads the per-job prices
 * from the configuration table. After that, ChangeDemoStyle and computeCharge render the preview
 * ad and the charge from those values. Each checkbox change reruns both. computeCharge writes the
 * posting count into lblAmount and the total into lblPay and Session["totalCharge"], and
 * btnUpdate_Click reads those labels back, copies the selection onto the company object, stores
 * the payment details in session and redirects to one of two confirmation pages.
 */
using System;
using System.Drawing;
using System.Net.Mail;
using System.Web;
using System.Web.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Priremex.BrilaBex.DataAccess.MainDAL;
using System.Collections;

namespace UI.UserControls
{
    using Company = Brilabex.Admin.Biz.Entity.Company;
    using Payment = BrilaBex.CommonClasses.Payment;
    /// <summary>
    ///		Summary description for Purchase.
    /// </summary>
    /// 
    //Define Price of Bold Type (in dollars)
    //Define Price of Flash Logo Ads (in dollars)
    // Define Price of Star Avator Type (in dollars)
    //Define Price of Color of Ad (in dollars)
    //Define Price of Bacic Service for One Ad (in dollars)
    public class Purchase : System.Web.UI.UserControl
    {
        protected Localize Localize1;
        protected Localize Localize2;
        protected Localize Localize3;
        protected Localize Localize4;
        protected Localize Localize5;
        protected Localize Localize6;
        protected TextBox txtPostingNo;
        protected RequiredFieldValidator RequiredFieldValidator9;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Localize Localize18;
        protected CustomValidator CustomValidatePlanAddition2;
        protected Localize Localize7;
        protected Localize Localize8;
        protected CheckBox chkFlash;
        protected Label lblFlash;
        protected Localize Localize9;
        protected CheckBox chkAvator;
        protected Label lblStart;
        protected Localize Localize10;
        protected CheckBox chkBold;
        protected Label lblBold;
        protected Localize Localize11;
        protected CheckBox chkColor;
        protected Label lblColor;
        protected Localize Localize12;
        protected Localize Localize13;
        protected Localize Localize14;
        protected Label txtNumber;
        protected Label lblAmount;
        protected Label lblPay;
        protected Label lblException;
        protected Label lblCanPayment;
        protected Button btn_Test;
        protected ImageButton imgFreeTrial;
        protected Localize Localize15;
        protected Localize Localize16;
        protected Localize Localize17;
        protected System.Web.UI.WebControls.Image imgStar;
        protected System.Web.UI.WebControls.Image imgLogo;
        protected Label lblDemo;
        protected Label lblDemo2;

        /// <summary>
        /// These price fields are static, so one set of values is shared by every instance of the
        /// control in the application; PopulateCompanyInformation and computeCharge both reload
        /// them from configuration before reading them.
        /// </summary>
        private static double boldPrice;
        private static double flashPrice;
        private static double avatorPrice;
        private static double colorPrice;
        private static double basePrice;

        private void Page_Load(object sender, System.EventArgs e)
        {
            Hashtable htConfigs = new GeneralDAL().RetrieveConfiguration();
            // The setting is compared against the exact lowercase text "true"; both branches set
            // the same visibility, so this setting does not change what is shown.
            string isTrial = htConfigs["isTrialStatus"].ToString();
            if (isTrial == "true")
            {// Display Trial Button
                //Added for trial
                imgFreeTrial.Visible = false;
                btn_Test.Visible = true;
            }
            else
            {// Display Normal Button
                //Added for trial
                imgFreeTrial.Visible = false;
                btn_Test.Visible = true;
            }
            // Only on the first request are the checkboxes and posting number filled from the
            // database; on postbacks they keep what the user entered. PopulateCompanyInformation
            // must run first because ChangeDemoStyle and computeCharge read the controls it fills.
            if (!IsPostBack)
            {
                SecurityCheck();
                this.PopulateCompanyInformation();
                
                ChangeDemoStyle();
                computeCharge();
            }
        }

        /// <summary>
        /// Checks whether the current user is an Administrator before allowing the user to activate more job postings.
        /// </summary>
        private void SecurityCheck()
        {            
            if (Session["companyUserType"] != null)
            {
                string userType = Session["companyUserType"].ToString();

                if (!userType.Equals("CompanyAdminUser"))
                {
                }
            }
        }

        #region OnInit
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit so the Load handler is attached before
            // the Load event fires.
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

        /// <summary>
        /// Method enables admin company user to navigate to Add Job without affecting the candidate search screen.
        /// Thereby method enables multiple concurrent instances of browser accessing the company module.
        /// This method is written in revision to the NavLinks for AddJob function
        ///	</summary>
        /// <param name="sender">HTML element that is the sender of the event.</param>
        /// <param name="e">EventArgs object containing more information about the calling element.</param>
        public void ClearCompanySession(object sender, System.EventArgs e)
        {
            // The logged-in company user is read before the company cache is removed so it can be
            // put back afterwards.
            object companyObject = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);

            CompanyUsers compuser = null;

            if (null != companyObject)
            {
                try
                {
                    // If the stored object is not a CompanyUsers, the error is handled and
                    // compuser stays null, so nothing is restored below.
                    compuser = (CompanyUsers)companyObject;
                }
                catch (Exception ex)
                {
                    ErrorHandler.HandleError(ex);
                }
            }

            BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);

            // Both the user object and its sid are written back, so the new job page starts with
            // only these two company entries restored from the cleared cache.
            if (null != (object)compuser)
            {
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY", Session, compuser);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_SID", Session, compuser.CompanySid);
            }

            Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx");
        }

        public void btnUpdate_Click(object sender, System.EventArgs e)
        {
            // The charge is recomputed first so lblAmount and lblPay match the current checkboxes
            // and posting number before they are read below.
            computeCharge();
            if (!IsPostBack) return;
            int compid = -1;
            string companySid = Convert.ToString(Session["companySid"]);

            // compid stays -1 when the session sid is missing or not numeric, and no company is
            // then retrieved.
            if (companySid != null && companySid.Length > 0 && GeneralUtil.IsNumeric(companySid))
            {
                compid = Convert.ToInt32(companySid);
            }
            // When QueryPaid returns true the user only sees the already-paid message and nothing
            // else happens.
            bool isTrialAvailableKey =CompanyDBUtil.QueryPaid(compid);

            if (isTrialAvailableKey)
            {
                lblException.Text =this.GetLocalResourceObject("Youhavepaid.Text").ToString();
            }
            else
            {
                // PopulateCompanyInformation sets this label to "false" when the company still has
                // a posting balance above zero, so no new purchase is accepted until that balance
                // is used.
                if (lblCanPayment.Text == "false")
                {
                    lblException.Text =this.GetLocalResourceObject("Alljob.Text").ToString();
                }
                else
                {
                    int no = 0;
                    try
                    {
                        // Convert.ToInt32 throws on non-numeric or too-large text, which gives the
                        // legalTotalJob message; for example "abc" gives legalTotalJob, while "0"
                        // or "-2" parse and give TotalJob.
                        no = Convert.ToInt32(txtPostingNo.Text);
                        if (no <= 0)
                        {
                            lblException.Text =this.GetLocalResourceObject("TotalJob.Text").ToString();
                            return;
                        }
                    }
                    catch (Exception)
                    {
                        lblException.Text =this.GetLocalResourceObject("legalTotalJob.Text").ToString();
                        return;
                    }
                    ArrayList alCompany = null;
                    Company company = null;

                    try
                    {
                        //get the vaue from repostory
                        if (compid > 0)
                        {
                            alCompany = CompanyDBUtil.RetrieveAllCompany(compid);
                        }

                        if (alCompany != null && alCompany.Count > 0)
                        {
                            company = (Company)alCompany[0];
                        }

                        company.IsApplyBold = chkBold.Checked;
                        company.IsApplyColor = chkColor.Checked;
                        company.IsApplyAvator = chkAvator.Checked;
                        company.IsApplyFlash = chkFlash.Checked;
                        // The same text already passed the check above, so this parse yields the
                        // same positive count.
                        company.PostingNo = int.Parse(txtPostingNo.Text);

                        // A company counts as active if it is not deleted, or if its status is
                        // active even when it is deleted.
                        if (!company.IsDeleted ||
                            company.Status == Company.STATUS_ACTIVE)
                        {
                            Session["active"] = "true";
                        }
                        else
                        {
                            Session["active"] = "false";
                        }
                        // The payment is built from the four flags, the posting count that
                        // computeCharge put in lblAmount, the company sid and the person's long
                        // name; its ToString form is kept in session under "custom".
                        Payment pay = new Payment(chkBold.Checked, chkAvator.Checked,
                                                  chkFlash.Checked, chkColor.Checked, int.Parse(lblAmount.Text),
                                                  company.Sid, new Person(company.FirstName, company.MiddleName, company.LastName).GetLongName());
                        // The total charge text is stored under the key "Amonut", so anything
                        // reading it back has to use that exact key.
                        Session["Amonut"] = lblPay.Text;
                        Session["custom"] = pay.ToString();
                        
                        // lblPay is "0" only when the total is zero, for example when the base
                        // price and every checked enhancement cost 0 per job; a double zero prints
                        // as "0".
                        if (lblPay.Text.Equals("0"))
                        {
                            //everyjob is free,no payment is needed
                            Response.Redirect("~/UI/Company/PurchaseConfirm2.aspx");
                        }
                        else
                        {
                            Response.Redirect("~/UI/Company/PurchaseConfirm.aspx");
                        }
                    }
                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException)) // Mono does not raise the redirect's abort again after a catch
                    {
                        // Any other exception only shows its message; the redirect's abort is let
                        // through so the redirect still completes.
                        lblException.Text = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the saved enhancement flags and remaining posting balance into the form, then
        /// loads the prices and fills the per-job price labels.
        /// </summary>
        private void PopulateCompanyInformation()
        {
            int compid = -1;
            int Balance = 0;
            ArrayList alCompany = null;
            Company company = null;

            try
            {
                //get the vaue from repostory
                string companySid = Convert.ToString(Session["companySid"]);

                if (companySid != null && companySid.Length > 0 && GeneralUtil.IsNumeric(companySid))
                {
                    compid = Convert.ToInt32(companySid);
                }
                    if (compid > 0)
                    {
                        alCompany = CompanyDBUtil.RetrieveAllCompany(compid);
                        // The balance is the number of postings the company has left; it stays 0
                        // when no valid company id is in session.
                        Balance = CompanyDBUtil.RetrieveJobPostingBalance(compid);
                    }

                    if (alCompany != null && alCompany.Count > 0)
                    {
                        company = (Company)alCompany[0];  
                    }
                    chkBold.Checked =company.IsApplyBold ;
                    chkColor.Checked = company.IsApplyColor;
                    chkAvator.Checked = company.IsApplyAvator ;
                    chkFlash.Checked = company.IsApplyFlash;
                    // A positive balance locks the posting box and marks lblCanPayment "false";
                    // for example, a balance of 3 shows 3 in a read-only box and btnUpdate_Click
                    // then refuses the purchase.
                    if (Balance > 0)
                    {
                        txtPostingNo.Enabled = false;
                        txtPostingNo.ReadOnly = true;
                        lblCanPayment.Text = "false";
                    }
                    txtPostingNo.Text = Balance.ToString();
                    // On first load computeCharge runs right after this method and overwrites
                    // txtNumber with the per-job charge.
                    txtNumber.Text = Balance.ToString();		
            }
            catch (Exception ex)
            {
                // The message is shown, and prices and labels are still loaded below.
                lblException.Text = ex.Message;
            }

            Hashtable htConfigs = new GeneralDAL().RetrieveConfiguration();
            flashPrice = Convert.ToDouble(htConfigs["flashLogoPrice"].ToString());
            avatorPrice = Convert.ToDouble(htConfigs["starAvatorPrice"].ToString());
            boldPrice = Convert.ToDouble(htConfigs["boldStypePrice"].ToString());
            colorPrice = Convert.ToDouble(htConfigs["colorPrice"].ToString());
            basePrice = Convert.ToDouble(htConfigs["basePrice"].ToString());
            // Update Lables
            lblBold.Text = this.GetLocalResourceObject("perjob.Text").ToString() + "$" + boldPrice;
            // Each label is the localized per-job text followed by "$" and the price, so a color
            // price of 5 shows as that text then "$5".
            lblColor.Text =this.GetLocalResourceObject("perjob.Text").ToString()+ "$" + colorPrice;
            lblFlash.Text = this.GetLocalResourceObject("perjob.Text").ToString() + "$" + flashPrice;
            lblStart.Text = this.GetLocalResourceObject("perjob.Text").ToString() + "$" + avatorPrice;
        }

        #region Dynamic Charge
        /// <summary>
        /// Each checkbox handler reprices and restyles the preview; the two calls do not depend on
        /// each other's order.
        /// </summary>
        public void chkBold_Changed(object sender, System.EventArgs e)
        {
            computeCharge();
            ChangeDemoStyle();
        }

        public void chkColor_Changed(object sender, System.EventArgs e)
        {
            computeCharge();
            ChangeDemoStyle();
        }

        public void chkAvator_Changed(object sender, System.EventArgs e)
        {
            computeCharge();
            ChangeDemoStyle();
        }

        public void chkFlash_Changed(object sender, System.EventArgs e)
        {
            computeCharge();
            ChangeDemoStyle();
        }

        /// <summary>
        /// Compute Total Charge per time
        /// </summary>
        private void computeCharge()
        {
            // Prices are read from configuration again on every call, so changes to the
            // configuration table show up on the next checkbox change or submit.
            Hashtable htConfigs = new GeneralDAL().RetrieveConfiguration();
            flashPrice = Convert.ToDouble(htConfigs["flashLogoPrice"].ToString());
            avatorPrice =Convert.ToDouble(htConfigs["starAvatorPrice"].ToString());
            boldPrice = Convert.ToDouble(htConfigs["boldStypePrice"].ToString());
            colorPrice = Convert.ToDouble(htConfigs["colorPrice"].ToString());
            basePrice = Convert.ToDouble(htConfigs["basePrice"].ToString());
            
 
            int posNo = 0;
            double total = 0;
            // The per-job charge starts at the base price and adds each checked enhancement; with
            // base 10, bold 2 and color 3 checked it is 15, and 4 postings give a total of 60.
            double totalCharge = basePrice;

            // Get number of postings
            if (this.txtPostingNo.Text != null && this.txtPostingNo.Text.Length > 0)
            {
                try
                {
                    // Empty, non-numeric or too-large text leaves posNo at 0, which makes the
                    // total 0.
                    posNo = Convert.ToInt32(this.txtPostingNo.Text.ToString());
                }
                catch (Exception)
                {
                    posNo = 0;
                }
            }

            // Get number of selected enhancements
            if (this.chkBold.Checked)
            {
                 totalCharge += boldPrice;		
            }

            if (this.chkColor.Checked)
            {
                totalCharge += colorPrice;
            }

            if (this.chkFlash.Checked)
            {
                totalCharge += flashPrice;
            }

            if (this.chkAvator.Checked)
            {
                totalCharge += avatorPrice;
            }
            
            // txtNumber shows the per-job charge, not the number of postings.
            this.txtNumber.Text = totalCharge.ToString();
            total = totalCharge * posNo;

            // btnUpdate_Click builds the payment from this label and sends the session to the free
            // or paid confirmation page based on lblPay.
            this.lblAmount.Text = posNo.ToString(); // Set total number of job postings
            this.lblPay.Text = total.ToString(); // Set total charge
            
            // The same total is kept in session under "totalCharge", next to the "Amonut" value
            // that btnUpdate_Click stores from lblPay.
            Session["totalCharge"] = total.ToString();
        }
        #endregion

        #region Change logo, star, bold type.
        /// <summary>
        /// Makes the preview ad match the checkboxes: flash picks the flash-demo logo image, bold
        /// sets bold text, the star image is shown only with the avatar option, and color turns
        /// both demo labels red instead of black. Every property is set in both branches, so the
        /// preview never keeps a style from an earlier state.
        /// </summary>
        public void ChangeDemoStyle()
        {
            if (this.chkFlash.Checked)
            {
                this.imgLogo.ImageUrl = "/en/UI/Images/50W_Recruiter_FlashDemo.gif";
            }
            else
            {
                this.imgLogo.ImageUrl = "/en/UI/Images/50w_RecruiterDemo.gif";
            }

            if (this.chkBold.Checked)
            {
                this.lblDemo.Font.Bold = true;
                this.lblDemo2.Font.Bold = true;
            }
            else
            {
                this.lblDemo.Font.Bold = false;
                this.lblDemo2.Font.Bold = false;
            }

            if (this.chkAvator.Checked)
            {
                this.imgStar.Visible=true ;
            }
            else
            {
                this.imgStar.Visible=false;
            }
            if (this.chkColor.Checked)
            {
                this.lblDemo.ForeColor = Color.Red;
                this.lblDemo2.ForeColor = Color.Red;
            }
            else
            {
                this.lblDemo.ForeColor = Color.Black;
                this.lblDemo2.ForeColor = Color.Black;
            }
        }
        #endregion
    }
}
