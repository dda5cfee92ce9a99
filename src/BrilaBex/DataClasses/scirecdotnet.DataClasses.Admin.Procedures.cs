/*
 * Declares one parameter class and one procedure class for each stored procedure. The procedure
 * class's name is the procedure that runs, and each Param_ field is sent as the parameter named by
 * the text after "Param_". A caller fills a parameter object and passes it by ref to Execute on
 * the matching procedure object. Results come back through a DataSet, a reader or output fields.
 * Sql-type fields left unset stay Null and are sent as NULL.
 */
using System.Data.SqlTypes;

namespace scirecdotnet.DataClasses.Admin.Parameters
{
	/// <summary>Sub-categories of a category (sid, name).</summary>
	public class spGetSubCategory : ParametersBase
	{
		/// <summary>
		/// useDefaultValue goes to ParametersBase, which ignores it, so fields start as Null either
		/// way.
		/// </summary>
		public spGetSubCategory(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_categoryname;
	}
	/// <summary>Sid of a sub-category in one of the three sub-category tables.</summary>
	public class getSubCategoryId : ParametersBase
	{
		public getSubCategoryId(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_tablename;
		public SqlString Param_subcategoryname;
	}
	/// <summary>Adds a personality strength.</summary>
	public class spI_PersonalityStrengthsMaster : ParametersBase
	{
		public spI_PersonalityStrengthsMaster(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_Strength;
		public SqlBoolean Param_isTemp;
		public SqlInt32 Param_subCategorySid;
		/// <summary>
		/// isDisplayed and isActive are separate flags. Leaving either unset sends NULL, not false.
		/// </summary>
		public SqlBoolean Param_isDisplayed;
		public SqlBoolean Param_isActive;
	}
	/// <summary>Adds an achievement of a position.</summary>
	public class spI_PositionAchievementsMaster : ParametersBase
	{
		public spI_PositionAchievementsMaster(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_Achievement;
		public SqlInt32 Param_positionNameSid;
		public SqlBoolean Param_isTemp;
		public SqlBoolean Param_isActive;
		public SqlBoolean Param_isDisplayed;
		public SqlInt32 Param_subCategorySid;
	}
	/// <summary>Adds a responsibility of a position.</summary>
	public class spI_PositionResponsibilitiesMaster : ParametersBase
	{
		public spI_PositionResponsibilitiesMaster(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_Description;
		public SqlInt32 Param_positionNameSid;
		public SqlBoolean Param_isTemp;
		public SqlBoolean Param_isActive;
		public SqlBoolean Param_isDisplayed;
		public SqlInt32 Param_subCategorySid;
	}
	/// <summary>Sid of a position name.</summary>
	public class spGetPositionId : ParametersBase
	{
		public spGetPositionId(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_positionname;
	}
	/// <summary>Position names containing the text.</summary>
	public class spSearchpositionname : ParametersBase
	{
		public spSearchpositionname(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_positionname;
	}
	/// <summary>Master entries containing a keyword (option Responsibiltes / Achievement / Personality).</summary>
	public class spKeywordsearch : ParametersBase
	{
		public spKeywordsearch(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_option;
		public SqlString Param_keyword;
	}
	/// <summary>Master entries of a position (option Responsibiltes / Achievement).</summary>
	public class spJobpositionsearch : ParametersBase
	{
		public spJobpositionsearch(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_option;
		public SqlString Param_jobposition;
	}
	/// <summary>Updates an achievement.</summary>
	public class spU_PositionAchievementsMaster : ParametersBase
	{
		public spU_PositionAchievementsMaster(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_Achievement;
		public SqlBoolean Param_isActive;
		public SqlBoolean Param_isDisplayed;
		/// <summary>
		/// Param_Sid picks the row, and the other fields carry its new values. Any field left unset
		/// is sent as NULL.
		/// </summary>
		public SqlInt32 Param_Sid;
		public SqlInt32 Param_positionNameSid;
	}
	/// <summary>Updates a responsibility.</summary>
	public class spU_PositionResponsibilitiesMaster : ParametersBase
	{
		/// <summary>
		/// Same fields as the achievement update except Description replaces Achievement. Each
		/// class binds under its own procedure name.
		/// </summary>
		public spU_PositionResponsibilitiesMaster(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_Description;
		public SqlBoolean Param_isActive;
		public SqlBoolean Param_isDisplayed;
		public SqlInt32 Param_Sid;
		public SqlInt32 Param_positionNameSid;
	}
	/// <summary>Updates a personality strength.</summary>
	public class spU_PersonalityStrengthsMaster : ParametersBase
	{
		public spU_PersonalityStrengthsMaster(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_Strength;
		public SqlBoolean Param_isActive;
		public SqlBoolean Param_isDisplayed;
		public SqlInt32 Param_Sid;
	}
	/// <summary>All position names.</summary>
	public class spS_PositionNameMaster : ParametersBase
	{
		/// <summary>
		/// No Param_ fields, so the procedure is called with no parameters.
		/// </summary>
		public spS_PositionNameMaster(bool useDefaultValue) : base(useDefaultValue) { }
	}
	/// <summary>One achievement.</summary>
	public class spS_PositionAchievementsMaster : ParametersBase
	{
		public spS_PositionAchievementsMaster(bool useDefaultValue) : base(useDefaultValue) { }
		/// <summary>
		/// The row to read. An unset value sends NULL.
		/// </summary>
		public SqlInt32 Param_Sid;
	}
	/// <summary>One responsibility.</summary>
	public class spS_PositionResponsibilitiesMaster : ParametersBase
	{
		public spS_PositionResponsibilitiesMaster(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlInt32 Param_Sid;
	}
	/// <summary>One personality strength.</summary>
	public class spS_PersonalityStrengthsMaster : ParametersBase
	{
		public spS_PersonalityStrengthsMaster(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlInt32 Param_Sid;
	}
	/// <summary>Name of a position.</summary>
	public class spJobpositionName : ParametersBase
	{
		public spJobpositionName(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlInt32 Param_sid;
	}
	/// <summary>Name of a sub-category (category Achievement / Response / other = personality).</summary>
	public class spGetSubCategoryName : ParametersBase
	{
		public spGetSubCategoryName(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_categoryname;
		public SqlInt32 Param_sid;
	}
	/// <summary>Registers a candidate; candidateSid is set to the new sid.</summary>
	public class spI_Candidate : ParametersBase
	{
		public spI_Candidate(bool useDefaultValue) : base(useDefaultValue) { }
		public SqlString Param_firstName;
		public SqlString Param_lastName;
		public SqlString Param_middleName;
		public SqlString Param_password;
		public SqlString Param_emailAddress;
		/// <summary>
		/// Listed in Outputs, so it is sent as InputOutput. Only the non-query Execute(ref p) reads
		/// it back: it then holds the new sid, or Null when the procedure returns NULL. The DataSet
		/// and reader forms leave it as it was.
		/// </summary>
		public SqlInt32 Param_candidateSid;
		/// <summary>
		/// Names without the Param_ prefix, matched against each field's suffix.
		/// </summary>
		protected override string[] Outputs { get { return new[] { "candidateSid" }; } }
	}
}

namespace scirecdotnet.DataClasses.Admin.StoredProcedures
{
	/// <summary>
	/// GetType().Name supplies the procedure name. With throwExceptionOnExecute false, errors are
	/// swallowed, leaving the DataSet unfilled, the reader null and outputs unchanged.
	/// </summary>
	public class spGetSubCategory : StoredProcedureBase<Parameters.spGetSubCategory> { public spGetSubCategory(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class getSubCategoryId : StoredProcedureBase<Parameters.getSubCategoryId> { public getSubCategoryId(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spI_PersonalityStrengthsMaster : StoredProcedureBase<Parameters.spI_PersonalityStrengthsMaster> { public spI_PersonalityStrengthsMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spI_PositionAchievementsMaster : StoredProcedureBase<Parameters.spI_PositionAchievementsMaster> { public spI_PositionAchievementsMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spI_PositionResponsibilitiesMaster : StoredProcedureBase<Parameters.spI_PositionResponsibilitiesMaster> { public spI_PositionResponsibilitiesMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spGetPositionId : StoredProcedureBase<Parameters.spGetPositionId> { public spGetPositionId(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spSearchpositionname : StoredProcedureBase<Parameters.spSearchpositionname> { public spSearchpositionname(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spKeywordsearch : StoredProcedureBase<Parameters.spKeywordsearch> { public spKeywordsearch(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spJobpositionsearch : StoredProcedureBase<Parameters.spJobpositionsearch> { public spJobpositionsearch(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spU_PositionAchievementsMaster : StoredProcedureBase<Parameters.spU_PositionAchievementsMaster> { public spU_PositionAchievementsMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spU_PositionResponsibilitiesMaster : StoredProcedureBase<Parameters.spU_PositionResponsibilitiesMaster> { public spU_PositionResponsibilitiesMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spU_PersonalityStrengthsMaster : StoredProcedureBase<Parameters.spU_PersonalityStrengthsMaster> { public spU_PersonalityStrengthsMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spS_PositionNameMaster : StoredProcedureBase<Parameters.spS_PositionNameMaster> { public spS_PositionNameMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spS_PositionAchievementsMaster : StoredProcedureBase<Parameters.spS_PositionAchievementsMaster> { public spS_PositionAchievementsMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spS_PositionResponsibilitiesMaster : StoredProcedureBase<Parameters.spS_PositionResponsibilitiesMaster> { public spS_PositionResponsibilitiesMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spS_PersonalityStrengthsMaster : StoredProcedureBase<Parameters.spS_PersonalityStrengthsMaster> { public spS_PersonalityStrengthsMaster(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spJobpositionName : StoredProcedureBase<Parameters.spJobpositionName> { public spJobpositionName(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	public class spGetSubCategoryName : StoredProcedureBase<Parameters.spGetSubCategoryName> { public spGetSubCategoryName(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
	/// <summary>
	/// Use Execute(ref p) with no result argument to get the new candidateSid.
	/// </summary>
	public class spI_Candidate : StoredProcedureBase<Parameters.spI_Candidate> { public spI_Candidate(bool throwExceptionOnExecute) : base(throwExceptionOnExecute) { } }
}
