/*
 * Computes integer fee amounts for a job from configured percentages and salary figures. Both
 * methods return 0 when any of the three entity arguments is null. Otherwise they read the
 * activation, placement and hire-candidate percentages from Global.Configuration by key and apply
 * integer arithmetic, so every division truncates toward zero.
 */
using System;

using System.Web.UI;
using System.Web.UI.WebControls;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// Summary description for CommonMath.
	/// </summary>
	public class CommonMath
	{
		#region declarations

		/// <summary>
		/// Result returned when a required argument is null.
		/// </summary>
		private const int RETURN_ZERO = 0;

		#endregion
		
		public CommonMath()
		{

		}
		
		public static int returnRetentionCharge(Position objPosition, PositionBenefits objPositionBenefits, 
			OpenJobDetails objOpenJobDetails, string companyUser, int userId)
		{
			if(objPosition == null || objPositionBenefits == null || objOpenJobDetails == null) { return RETURN_ZERO; }

			try
			{
				// Stays -1 when its configuration key is absent, so the formulas below then run
				// with a negative percentage.
				int activationPercent		= -1;
				int placementPercent		= -1;
				int hireCandidatePercent	= -1;
				object objKeyValuePair		= null;
				Configuration objConfigure	= null;

				objKeyValuePair = Global.Configuration["Activation charge percentage"];
				if(null != objKeyValuePair)
				{
					objConfigure		= (Configuration)objKeyValuePair;
					// Convert.ToInt32 throws FormatException for non-numeric text, and the catch
					// below rethrows it to the caller.
					activationPercent	= Convert.ToInt32(objConfigure.ConfigValue);
				}
            
				objKeyValuePair = Global.Configuration["Placement percentage"];
				if(null != objKeyValuePair)
				{
					objConfigure	= (Configuration)objKeyValuePair;
					placementPercent = Convert.ToInt32(objConfigure.ConfigValue);
				}
            
				objKeyValuePair = Global.Configuration["Hire candidate percentage"];
				if(null != objKeyValuePair)
				{
					objConfigure		= (Configuration)objKeyValuePair;
					hireCandidatePercent = Convert.ToInt32(objConfigure.ConfigValue);
				}
            
				// Example with placement 20, activation 10, hire 15 and both salaries 100000:
				// step1 = 20000, step2 = 20000, step3 = 10 * 20000 / 100 = 2000, step4 = 20000 *
				// 25 / 100 - 2000 = 3000, so the result is 20000 - 2000 - 3000 = 15000.
				int retentionCharge_step1	= placementPercent * objPositionBenefits.AnnualBaseSalary / 100;
				int retentionCharge_step2	= placementPercent * objOpenJobDetails.Salary / 100;
				int retentionCharge_step3	= activationPercent * retentionCharge_step1 / 100;
				int retentionCharge_step4	= retentionCharge_step2 * (activationPercent + hireCandidatePercent) / 100 - retentionCharge_step3;
				int retentionCharge			= retentionCharge_step2 - retentionCharge_step3 - retentionCharge_step4;

				return retentionCharge;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}


		public static int returnCloseCharge(Position objPosition, PositionBenefits objPositionBenefits, 
			OpenJobDetails objOpenJobDetails, string companyUser, int userId)
		{
			if(objPosition == null || objPositionBenefits == null || objOpenJobDetails == null) { return RETURN_ZERO; }

			try
			{
				int activationPercent		= -1;
				int placementPercent		= -1;
				int hireCandidatePercent	= -1;
				object objKeyValuePair		= null;
				Configuration objConfigure	= null;

				objKeyValuePair = Global.Configuration["Activation charge percentage"];
				if(null != objKeyValuePair)
				{
					objConfigure		= (Configuration)objKeyValuePair;
					activationPercent	= Convert.ToInt32(objConfigure.ConfigValue);
				}
            
				objKeyValuePair = Global.Configuration["Placement percentage"];
				if(null != objKeyValuePair)
				{
					objConfigure		= (Configuration)objKeyValuePair;
					placementPercent	= Convert.ToInt32(objConfigure.ConfigValue);
				}
            
				objKeyValuePair = Global.Configuration["Hire candidate percentage"];
				if(null != objKeyValuePair)
				{
					objConfigure		= (Configuration)objKeyValuePair;
					hireCandidatePercent = Convert.ToInt32(objConfigure.ConfigValue);
				}
            
				// salaries is a range, so need to find the average
				int retentionCharge_step1	= placementPercent * (objPositionBenefits.AnnualBaseSalary + objPositionBenefits.AnnualBaseSalaryTo) / 2 / 100;
				int retentionCharge_step2	= placementPercent * objOpenJobDetails.Salary / 100;
				int retentionCharge_step3	= activationPercent * retentionCharge_step1 / 100;
				int retentionCharge_step4	= retentionCharge_step2 * (activationPercent + hireCandidatePercent) 
					/ 100 - retentionCharge_step3;

				// returnRetentionCharge uses only AnnualBaseSalary and subtracts step4, while this
				// method returns step4 itself. Example with a salary range of 90000 to 110000,
				// Salary 100000 and percentages 20, 10, 15: step1 = 20 * 200000 / 2 / 100 = 20000,
				// step3 = 2000, and the result is 20000 * 25 / 100 - 2000 = 3000.
				return retentionCharge_step4;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

	}
}
