using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace UI.UserControls
{
	/// <summary>
    /// 求人仕様の表示オプションを選択するコントロール。
	/// </summary>
	public class JobSpecProperties : System.Web.UI.UserControl
	{
		#region Webフォーム デザイナで生成されるプレースホルダ 宣言

        /// <summary>
        /// options_job_description 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox organizationalAttributes;
        /// <summary>
        /// options_job_reporting_structure 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox reportingStructure;
        /// <summary>
        /// options_job_responsibilities 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox jobResponsibilities;
        /// <summary>
        /// options_personal_character 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox personalCharacter;
        /// <summary>
        /// options_winning_attributes 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox winningAttributes;
        /// <summary>
        /// options_format_qualifications 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox formatQualifications;
        /// <summary>
        /// options_progression_prosprest 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox progressionProspect;
        /// <summary>
        /// options_compensation 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox compensation;
        /// <summary>
        /// options_ad_copy 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox buildAdCopy;
        /// <summary>
        /// search_section_0 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox keyCriteria;
        /// <summary>
        /// status_priority 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton status0;
        /// <summary>
        /// status_level1 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton status1;
        /// <summary>
        /// status_open 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton status2;
        /// <summary>
        /// status_winning 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton status3;
        /// <summary>
        /// status 隠し部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden status;
        /// <summary>
        /// options_candidate 入力部品。
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox candidates;
        //job goals
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox jobGoals;

		/// <summary>
		/// Status用部分
		/// </summary>
		protected System.Web.UI.WebControls.PlaceHolder plhStatus;     
	
		#endregion

		/// <summary>
		/// Page_Loadイベント
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベントパラメータ</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included. Server controls with Visible false are
			// not rendered, so the user cannot change these three boxes, and their IsChecked
			// properties reflect only server-side state.
			organizationalAttributes.Visible			= false;
			reportingStructure.Visible					= false;
			progressionProspect.Visible					= false;

			//Candidate DataBase的状态管理
			plhStatus.Visible = false;

		}

		#region Web Form Designer generated code
		/// <summary>
		/// The Load handler is attached here, before base.OnInit, so Page_Load is wired before the
		/// control's init completes.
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
		/// Designer サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで編集しないでください。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		/// <summary>
		/// job description
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedOrganizationalAttributes
		{
			// These getters read live control state. After a postback they reflect posted values
			// only once post data has been loaded, which happens before Load.
			get { return organizationalAttributes.Checked; }
		}
		/// <summary>
		/// reporting structure
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedReportingStructure
		{
			get { return reportingStructure.Checked; }
		}

		/// <summary>
		/// job responsibilities
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedJobResponsibilities
		{
			get { return jobResponsibilities.Checked; }
		}

		/// <summary>
		/// 性格
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedPersonalCharacter
		{
			get { return personalCharacter.Checked; }
		}

		/// <summary>
		/// winning attributes
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedWinningAttributes
		{
			get { return winningAttributes.Checked; }
		}
		/// <summary>
		/// qualification
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedFormatQualifications
		{
			get { return formatQualifications.Checked; }
		}
		/// <summary>
		/// progression / prosprects
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedProgressionProspect
		{
			get { return progressionProspect.Checked; }
		}
		/// <summary>
		/// compensation and benefits
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedCompensation
		{
			get 
			{
				return compensation.Checked;
			}
		}
		/// <summary>
		/// built-job adveristment
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedBuildAdCopy
		{
			get 
			{
				return buildAdCopy.Checked;
			}
		}
		/// <summary>
		/// 本案件重視マッチング項目
		/// </summary>
		/// <returns>true : 可 false : 否</returns>
		public bool IsCheckedKeyCriteria
		{
			get { return keyCriteria.Checked; }
		}

		/// <summary>
		/// 受注状態
		/// </summary>
		public string Status
		{
			// HtmlInputHidden.Value returns an empty string, never null, when no value was set or
			// posted.
			get { return status.Value; }
		}

		/// <summary>
		/// JobMatching 用 候補者
		/// </summary>
		public bool IsCheckedCandidates
		{
			get
			{
				return candidates.Checked;
			}
		}


        /// <summary>
        /// job goals
        /// </summary>
        /// <returns>true : 可 false : 否</returns>
        public bool IsCheckedJobGoals
        {
            get { return jobGoals.Checked; }
        }
	}
}
