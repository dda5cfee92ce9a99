/*
 * Serializable holders for a position's matching filters and key selection criteria, and for a
 * candidate's answers to those criteria. Most filters come as a pair: a bool Is* switch and an int
 * *Id value. Languages, dialects, industries and geographical coverage each have three numbered
 * slots. The BizEntity classes carry only a subset of those switches. All are plain values derived
 * from BaseBusinessObject.
 */
using System;

namespace Brilabex.Admin.Biz.Entity;

[Serializable]
public class PositionFilters : BaseBusinessObject
{
    /// <summary>
    /// Each *Id value is paired with an Is* flag of the same stem, for example DialectSid0Id with
    /// IsDialectSid0. The class does not tie the two together, so an id can be set while its flag
    /// is false.
    /// </summary>
    public int DialectSid0Id { get; set; }
    public int DialectSid1Id { get; set; }
    public int DialectSid2Id { get; set; }
    public int GeographicalCoverageId1 { get; set; }
    public int GeographicalCoverageId2 { get; set; }
    public int GeographicalCoverageId3 { get; set; }
    public int HiringCompanySizeId { get; set; }
    public int HiringDepartmentId { get; set; }
    public int IndustryId1 { get; set; }
    public int IndustryId2 { get; set; }
    public int IndustryId3 { get; set; }
    public int IndustryTypeId { get; set; }
    /// <summary>
    /// Bools default to false, so a new instance has every filter switched off until each flag is
    /// set.
    /// </summary>
    public bool IsDialectSid0 { get; set; }
    public bool IsDialectSid1 { get; set; }
    public bool IsDialectSid2 { get; set; }
    public bool IsGeographicalCoverage1 { get; set; }
    public bool IsGeographicalCoverage2 { get; set; }
    public bool IsGeographicalCoverage3 { get; set; }
    public bool IsHiringCompanySize { get; set; }
    public bool IsHiringDepartment { get; set; }
    public bool IsIndustry1 { get; set; }
    public bool IsIndustry2 { get; set; }
    public bool IsIndustry3 { get; set; }
    public bool IsIndustryType { get; set; }
    public bool IsLanguageSid0 { get; set; }
    public bool IsLanguageSid1 { get; set; }
    public bool IsLanguageSid2 { get; set; }
    public bool IsMarketSector { get; set; }
    public bool IsOrganizationCoverage { get; set; }
    public bool IsOrganizationEnvironment { get; set; }
    public bool IsOrganizationStage { get; set; }
    public bool IsOrganizationStyle { get; set; }
    public bool IsSalaryRange { get; set; }
    public int JobPositionSid { get; set; }
    /// <summary>
    /// Language and dialect slots are numbered 0 to 2, while industries and geographical coverage
    /// use 1 to 3.
    /// </summary>
    public int LanguageSid0Id { get; set; }
    public int LanguageSid1Id { get; set; }
    public int LanguageSid2Id { get; set; }
    public int MarketSectorId { get; set; }
    public int OrganizationCoverageId { get; set; }
    public int OrganizationEnvironmentId { get; set; }
    public int OrganizationStageId { get; set; }
    public int OrganizationStyleId { get; set; }
    public int SalaryRangeId { get; set; }
}

/// <summary>Language filter flags of a position.</summary>
[Serializable]
public class PositionFiltersBizEntity : BaseBusinessObject
{
    /// <summary>
    /// This class holds only the three language switches, without the ids that PositionFilters
    /// pairs them with.
    /// </summary>
    public bool IsLanguageSid0 { get; set; }
    public bool IsLanguageSid1 { get; set; }
    public bool IsLanguageSid2 { get; set; }
}

[Serializable]
public class PositionQualificationFilters : BaseBusinessObject
{
    public int DegreeSid { get; set; }
    public bool IsDegree { get; set; }
    public bool IsPrefMajor { get; set; }
    public bool IsProfCert { get; set; }
    public string PrefMajor { get; set; }
    public int ProfCertId { get; set; }
}

/// <summary>Preferred-major filter of a position.</summary>
[Serializable]
public class PositionQualificationFiltersBizEntity : BaseBusinessObject
{
    /// <summary>
    /// Like PositionQualificationFilters, but this class holds just the preferred-major switch and
    /// its text.
    /// </summary>
    public bool IsPrefMajor { get; set; }
    public string PrefMajor { get; set; }
}

[Serializable]
public class PositionWinningAttributesFiltersEntity : BaseBusinessObject
{
    public int WinningAttributesSid { get; set; }
    public int YearsOfExperience { get; set; }
    public string Description { get; set; }
}

/// <summary>Key selection criteria of a position, as put to applicants.</summary>
[Serializable]
public class KeyCriteriaItems : BaseBusinessObject
{
    /// <summary>
    /// Each criterion can appear three ways: an Is* switch, a display string (Degree, Language0,
    /// SalaryRange) and an int id (DegreeSid, LanguageSid0, SalaryRangeId). All three are set
    /// independently.
    /// </summary>
    public string CityName { get; set; }
    public string Degree { get; set; }
    public bool IsDegree { get; set; }
    public bool IsGeographicalCoverage1 { get; set; }
    public bool IsLanguageSid0 { get; set; }
    public bool IsLanguageSid1 { get; set; }
    public bool IsLanguageSid2 { get; set; }
    public bool IsPrefMajor { get; set; }
    public bool IsProfCert { get; set; }
    public bool IsSalaryRange { get; set; }
    public string Language0 { get; set; }
    public string Language1 { get; set; }
    public string Language2 { get; set; }
    public string PrefMajor { get; set; }
    public string ProfessionalCertifications { get; set; }
    public string SalaryRange { get; set; }
    public int DegreeSid { get; set; }
    public int GeographicalCoverageId1 { get; set; }
    public int LanguageSid0 { get; set; }
    public int LanguageSid1 { get; set; }
    public int LanguageSid2 { get; set; }
    public int ProfCertId { get; set; }
    public int SalaryRangeId { get; set; }
}

/// <summary>Answers of a candidate to the key selection criteria of a position.</summary>
[Serializable]
public class KeyCriteriaQuestionAnswer : BaseBusinessObject
{
    public int CandidateSid { get; set; }
    public int DegreeSid { get; set; }
    public int GeographicalCoverageId1 { get; set; }
    public int LanguageSid0 { get; set; }
    public int LanguageSid1 { get; set; }
    public int LanguageSid2 { get; set; }
    public int PositionSid { get; set; }
    public string PrefMajor { get; set; }
    public int ProfCertId { get; set; }
    /// <summary>
    /// SalaryRangeId is a double here but an int in KeyCriteriaItems and PositionFilters, so
    /// comparing an answer with a criterion mixes the two types. C# widens the int, so 3 equals
    /// 3.0, while 3.5 matches no int id.
    /// </summary>
    public double SalaryRangeId { get; set; }
}
