/*
 * Serializable holders describing a job position: the position itself, its benefits, the company
 * profile it targets with its industries and provinces, short summaries, earlier specifications,
 * and the completion flag of each specification step. They carry values only and derive from
 * BaseBusinessObject. List-valued members use untyped ArrayList.
 */
using System;
using System.Collections;

namespace Brilabex.Admin.Biz.Entity;

[Serializable]
public class Position : BaseBusinessObject
{
    /// <summary>
    /// All DateTime members are non-nullable, so ActivationTime, ClosingDate and CreationDate read
    /// as DateTime.MinValue until assigned.
    /// </summary>
    public DateTime ActivationTime { get; set; }
    public DateTime ClosingDate { get; set; }
    public string CompanyName { get; set; }
    public int CompanySid { get; set; }
    public int CreatedBy { get; set; }
    public DateTime CreationDate { get; set; }
    public int CurPositionNameSid { get; set; }
    public string DirectSupervisor { get; set; }
    /// <summary>
    /// FirstLineReports1 to FirstLineReports10 are ten separate string slots rather than a
    /// collection. The alphabetical listing puts 10 right after 1.
    /// </summary>
    public string FirstLineReports1 { get; set; }
    public string FirstLineReports10 { get; set; }
    public string FirstLineReports2 { get; set; }
    public string FirstLineReports3 { get; set; }
    public string FirstLineReports4 { get; set; }
    public string FirstLineReports5 { get; set; }
    public string FirstLineReports6 { get; set; }
    public string FirstLineReports7 { get; set; }
    public string FirstLineReports8 { get; set; }
    public string FirstLineReports9 { get; set; }
    public bool isBlindAdName { get; set; }
    public bool IsFirstBillSent { get; set; }
    public bool IsReadyToPublish { get; set; }
    public int JobMatrixSID { get; set; }
    public string NextPositionName { get; set; }
    /// <summary>
    /// NumTotalReports and SearchAttempts are short, so each tops out at 32767.
    /// </summary>
    public short NumTotalReports { get; set; }
    public string OtherDirectSupervisor { get; set; }
    public string positionName { get; set; }
    public string PositionType { get; set; }
    public int Reward { get; set; }
    public short SearchAttempts { get; set; }
    public string Status { get; set; }
    public ArrayList SummarizedResposibilities { get; set; }
    /// <summary>
    /// This is the only member here with an initializer. A new Position starts with a non-null,
    /// empty title, so string calls on it need no null check until something assigns null.
    /// </summary>
    public string SummaryPositionTitle { get; set; } = "";
    public int YearsFrom { get; set; }
    public string CreatedBy_firstName { get; set; }
    public string CreatedBy_lastName { get; set; }
}

[Serializable]
public class PositionBenefits : BaseBusinessObject
{
    /// <summary>
    /// AnnualBaseSalary and AnnualBaseSalaryTo form a range; nothing here checks that the first is
    /// not above the second.
    /// </summary>
    public int AnnualBaseSalary { get; set; }
    public int AnnualBaseSalaryTo { get; set; }
    public string CurrencyName { get; set; }
    public int CurrencyNameSid { get; set; }
    public int FixedBonus { get; set; }
    public int FixedCashAllowance { get; set; }
    /// <summary>
    /// Housing is a string here, while CandidateCompensation keeps housing as an int.
    /// </summary>
    public string Housing { get; set; }
    public int HousingAllowance { get; set; }
    public bool IsDentalInsurance { get; set; }
    public bool IsDisabilityInsurance { get; set; }
    public bool IsLifeInsurance { get; set; }
    public bool IsMedInsurance { get; set; }
    public bool isSalaryforAdCopy { get; set; }
    public int JobPositionSid { get; set; }
    public string Notes { get; set; }
    public int OptionsSid { get; set; }
    public string OptionStockPlan { get; set; }
    public int OverMonths { get; set; }
    public double usEquivalent { get; set; }
    public string VariableBonusBasisName { get; set; }
    public int VariableBonusBasisSid { get; set; }
    public int VariableBonusRate { get; set; }
    public int VariableCashAllowance { get; set; }
}

[Serializable]
public class PositionCompany : BaseBusinessObject
{
    /// <summary>
    /// These byte fields mirror those of Company and fit 0 to 255.
    /// </summary>
    public byte Coverage { get; set; }
    public byte Environment { get; set; }
    /// <summary>
    /// IndustryList and ProvinceList are untyped ArrayLists that start null. Their element type is
    /// not fixed here, so readers must cast each element.
    /// </summary>
    public ArrayList IndustryList { get; set; }
    public int JobPositionSid { get; set; }
    public int NumOfEmployees { get; set; }
    public ArrayList ProvinceList { get; set; }
    public byte Size { get; set; }
    public byte Stage { get; set; }
    public byte Style { get; set; }
    public byte TypeOfIndustry { get; set; }
    public byte MarketSector { get; set; }
}

[Serializable]
public class PositionCompanyGeographies : BaseBusinessObject
{
    public int GeogCoverageSid { get; set; }
    public string Province { get; set; }
}

[Serializable]
public class PositionCompanyIndustry : BaseBusinessObject
{
    public string IndustryName { get; set; }
    public int IndustrySid { get; set; }
}

/// <summary>Short job summary texts of a position.</summary>
[Serializable]
public class ShortJobSummary : BaseBusinessObject
{
    public int CompanyId { get; set; }
    public string CompDescription { get; set; }
    public string GoalsAndRequirements { get; set; }
    public string OtherInfo { get; set; }
    public int PositionId { get; set; }
    public string QualificationAndRequirement { get; set; }
}

/// <summary>Earlier job specification of a company, for copying and closed-job lists.</summary>
[Serializable]
public class JobSpecHistoryEntity : BaseBusinessObject
{
    public bool HasApplicant { get; set; }
    public bool HasCandidateLongList { get; set; }
    public bool HasCandidateShortList { get; set; }
    public bool HasHiredCandidate { get; set; }
    public string PositionType { get; set; }
    public DateTime PostingDate { get; set; }
    /// <summary>
    /// PostionSid and PostionTitle are spelled as they stand. Renaming them changes every caller
    /// and the serialized backing-field names.
    /// </summary>
    public int PostionSid { get; set; }
    public string PostionTitle { get; set; }
    public string Status { get; set; }
    public string Submitter { get; set; }
}

/// <summary>Completion flags of the job specification steps.</summary>
[Serializable]
public class JobSpecStatus : BaseBusinessObject
{
    /// <summary>
    /// There are nine flags, one per specification step, and all are false on a new instance.
    /// </summary>
    public bool BuildAdCopyStatus { get; set; }
    public bool CharacterAttributesStatus { get; set; }
    public bool CompensationStatus { get; set; }
    public bool FormalQualificationsStatus { get; set; }
    public bool JobGoalsStatus { get; set; }
    public bool JobResponsibilitiesStatus { get; set; }
    public bool JobTitleStatus { get; set; }
    public bool ReportingStructureStatus { get; set; }
    public bool WinningAttributesStatus { get; set; }
}
