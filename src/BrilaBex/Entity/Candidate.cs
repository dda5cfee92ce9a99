/*
 * Serializable data holders for a candidate and small related records, with no behavior. Each
 * inherits Sid, -1 until stored, from BaseBusinessObject. Candidate keeps both an id and a display
 * text for the same item, such as ethnicitySid with ethnicityDescription, and parallel ZhCn fields
 * for the name, city and address lines.
 */
using System;

namespace Brilabex.Admin.Biz.Entity;

[Serializable]
public class Candidate : BaseBusinessObject
{
    public string birthCountry { get; set; }
    /// <summary>
    /// The birth date is kept as three ints. Nothing here checks that they form a real date, and an
    /// unset part stays 0.
    /// </summary>
    public int birthDay { get; set; }
    public int birthMonth { get; set; }
    public string birthProvince { get; set; }
    public int birthYear { get; set; }
    public string citizenship { get; set; }
    public string city { get; set; }
    public string cityZhCn { get; set; }
    public string CoverLetter { get; set; }
    public string CoverLetterChinese { get; set; }
    public string emailAddress { get; set; }
    public int ethnicitySid { get; set; }
    public string firstName { get; set; }
    public string firstNameZhCn { get; set; }
    public string fullName { get; set; }
    public string HeardFrom { get; set; }
    public string HeardFromOthers { get; set; }
    public string homeAddrLine1 { get; set; }
    public string homeAddrLine1ZhCn { get; set; }
    public string homeAddrLine2 { get; set; }
    public string homeAddrLine2ZhCn { get; set; }
    public int homeCountrySid { get; set; }
    public int homeProvinceSid { get; set; }
    /// <summary>
    /// Defaults to false, so a new candidate is visible unless this is set.
    /// </summary>
    public bool isHiddenFromAllEmployers { get; set; }
    public string lastName { get; set; }
    public string lastNameZhCn { get; set; }
    public string MailLanguage { get; set; }
    public string nationality { get; set; }
    public string password { get; set; }
    /// <summary>
    /// Each of the four phones has a country code, area code, number, extension and type id. Its
    /// type text is held separately in the phoneTypeNdescription properties.
    /// </summary>
    public string phone1AreaCode { get; set; }
    public string phone1CountryCode { get; set; }
    public string phone1Ext { get; set; }
    public string phone1Phone { get; set; }
    public int phone1TypeId { get; set; }
    public string phone2AreaCode { get; set; }
    public string phone2CountryCode { get; set; }
    public string phone2Ext { get; set; }
    public string phone2Phone { get; set; }
    public int phone2TypeId { get; set; }
    public string phone3AreaCode { get; set; }
    public string phone3CountryCode { get; set; }
    public string phone3Ext { get; set; }
    public string phone3Phone { get; set; }
    public int phone3TypeId { get; set; }
    public string phone4AreaCode { get; set; }
    public string phone4CountryCode { get; set; }
    public string phone4Ext { get; set; }
    public string phone4Phone { get; set; }
    public int phone4TypeId { get; set; }
    public int RTPSid { get; set; }
    public int status { get; set; }
    public bool UserAgreeYes { get; set; }
    public string zipCode { get; set; }
    public string ethnicityDescription { get; set; }
    public string homeCountryName { get; set; }
    public string homeProvinceName { get; set; }
    public string middleName { get; set; }
    /// <summary>
    /// Display text kept next to phone1TypeId. Nothing here keeps the two in step.
    /// </summary>
    public string phoneType1description { get; set; }
    public string phoneType2description { get; set; }
    public string phoneType3description { get; set; }
    public string phoneType4description { get; set; }
}

/// <summary>Advanced-resume completion step of a candidate.</summary>
[Serializable]
public class CandidateBizEntity : BaseBusinessObject
{
    public bool AdvancedResumeCompletionStatus { get; set; }
    public int AdvancedResumeCompletionStepProfExpSid { get; set; }
    public string AdvancedResumeCompletionStepTitle { get; set; }
}

[Serializable]
public class CandidateResumeUploadStatusEntity : BaseBusinessObject
{
    public string OriginalCoverletterName { get; set; }
    public string OriginalResumeName { get; set; }
    /// <summary>
    /// DateTime.MinValue when never set.
    /// </summary>
    public DateTime LatestCoverLtUploadTime { get; set; }
}

/// <summary>Employer a candidate hides the resume from.</summary>
[Serializable]
public class HideCompanyEntity : BaseBusinessObject
{
    public string CompanyName { get; set; }
}

[Serializable]
public class CandidatePersonality : BaseBusinessObject
{
    /// <summary>
    /// Refers to the owning candidate, while Sid is this record's own key.
    /// </summary>
    public int candidateSid { get; set; }
}
