/*
 * Serializable value holders for a candidate's qualifications, references and compensation, plus
 * rows for job applications and job search results. They hold data only and derive from
 * BaseBusinessObject.
 */
using System;

namespace Brilabex.Admin.Biz.Entity;

[Serializable]
public class CandidateQualification : BaseBusinessObject
{
    /// <summary>
    /// Years are short values, not dates, so they read 0 when unset and nothing here restricts
    /// their range.
    /// </summary>
    public short attainedYearCert { get; set; }
    public int candidateSid { get; set; }
    public string city { get; set; }
    /// <summary>
    /// Each id such as countrySid has a name twin (countryName) further down. Both are set
    /// independently and nothing here keeps them consistent.
    /// </summary>
    public int countrySid { get; set; }
    public int degreeSid { get; set; }
    public short gradYear { get; set; }
    public bool isAuthenticate { get; set; }
    public string major { get; set; }
    public string profCertName { get; set; }
    public int profCertSid { get; set; }
    public int provinceSid { get; set; }
    public string schoolProgName { get; set; }
    public string countryName { get; set; }
    public string degreeName { get; set; }
    public string description { get; set; }
    public string provinceName { get; set; }
}

[Serializable]
public class CandidateReference : BaseBusinessObject
{
    public string addressLine1 { get; set; }
    public string addressLine2 { get; set; }
    public int candidateSid { get; set; }
    public string city { get; set; }
    public string company { get; set; }
    public string email { get; set; }
    public string phone { get; set; }
    public string position { get; set; }
    public string referenceName { get; set; }
    public string relationship { get; set; }
    public string zipcode { get; set; }
    public int referenceCountrySid { get; set; }
    public int referenceProvinceSid { get; set; }
}

[Serializable]
public class CandidateCompensation : BaseBusinessObject
{
    /// <summary>
    /// Amounts are whole ints except expectSalary, which is a double. No field carries its own
    /// currency; currencySid and currencyName are the only currency members in this class.
    /// </summary>
    public int annualBaseSalary { get; set; }
    public int bonusBasisSid { get; set; }
    public int candidateSid { get; set; }
    public int currencySid { get; set; }
    public double expectSalary { get; set; }
    public int fixedBonus { get; set; }
    public int fixedCashAllowance { get; set; }
    public int housing { get; set; }
    public int housingAllowance { get; set; }
    public bool isDentalInsurance { get; set; }
    public bool isDisabilityInsurance { get; set; }
    public bool isLifeInsurance { get; set; }
    public bool isMedicalInsurance { get; set; }
    public int optionsSid { get; set; }
    public string otherBenefits { get; set; }
    public int overMonths { get; set; }
    public int variableBonus { get; set; }
    public int variableCashAllowance { get; set; }
    public string currencyName { get; set; }
    public string stockPlanName { get; set; }
    public string variableBasisname { get; set; }
}

/// <summary>One application of a candidate to a job position.</summary>
[Serializable]
public class Applicants : BaseBusinessObject
{
    public int CandidateSid { get; set; }
    /// <summary>
    /// DateTime is not nullable, so an unset DateApplied reads as DateTime.MinValue rather than
    /// null.
    /// </summary>
    public DateTime DateApplied { get; set; }
    public int JobPositionSid { get; set; }
}

[Serializable]
public class SearchJob : BaseBusinessObject
{
    public string Company { get; set; }
    /// <summary>
    /// JobDate is a string, not a DateTime, so sorting by it is textual unless callers parse it.
    /// </summary>
    public string JobDate { get; set; }
    public string JobLocation { get; set; }
    public string JobTitle { get; set; }
}
