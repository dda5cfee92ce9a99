/*
 * Serializable data holders for a candidate's professional experience, a summary of its
 * responsibilities, a chosen functional speciality, position titles and extra key relationships.
 * They carry values only, with no logic or validation, and derive from BaseBusinessObject.
 */
using System;
using System.Collections;

namespace Brilabex.Admin.Biz.Entity;

[Serializable]
public class CandidateProExperience : BaseBusinessObject
{
    /// <summary>
    /// Like responsibilities and winningAttributes below, this is an untyped ArrayList that starts
    /// null. Nothing here fixes the element type, so readers must check for null and cast each
    /// element.
    /// </summary>
    public ArrayList achievements { get; set; }
    public int candidateSid { get; set; }
    public bool Current { get; set; }
    public string directSupervisor { get; set; }
    /// <summary>
    /// firstLineReports and firstLineReport2 through firstLineReport10 are ten separate string
    /// slots rather than a collection. The alphabetical listing is why 10 comes before 2.
    /// </summary>
    public string firstLineReport10 { get; set; }
    public string firstLineReport2 { get; set; }
    public string firstLineReport3 { get; set; }
    public string firstLineReport4 { get; set; }
    public string firstLineReport5 { get; set; }
    public string firstLineReport6 { get; set; }
    public string firstLineReport7 { get; set; }
    public string firstLineReport8 { get; set; }
    public string firstLineReport9 { get; set; }
    public string firstLineReports { get; set; }
    /// <summary>
    /// Start and end are kept as month and year strings, not dates. Nothing here checks their range
    /// or that the start comes first, so comparing periods means parsing them.
    /// </summary>
    public string fromMonth { get; set; }
    public string fromYear { get; set; }
    public bool hideCompanyName { get; set; }
    public int hiringCountrySid { get; set; }
    public string hiringDeptCity { get; set; }
    public string hiringDeptCounrty { get; set; }
    public string hiringDeptName { get; set; }
    public string hiringDeptProvince { get; set; }
    public int hiringProvinceSid { get; set; }
    public int JobMatrixSID { get; set; }
    public string otherdirectSupervisor { get; set; }
    public int parentCoCountrySid { get; set; }
    public string parentCompanyCity { get; set; }
    public string parentCompanyName { get; set; }
    public int parentCoProvinceSid { get; set; }
    public string positionName { get; set; }
    public int positionSid { get; set; }
    public string reasonForLeaving { get; set; }
    public ArrayList responsibilities { get; set; }
    public string toMonth { get; set; }
    public string totalNumberOfReports { get; set; }
    public string toYear { get; set; }
    public ArrayList winningAttributes { get; set; }
    public string parentCompanyCountry { get; set; }
    public string parentCompanyProvince { get; set; }
}

/// <summary>Summarized responsibilities of one professional experience.</summary>
[Serializable]
public class CandidateProExperienceSummary : BaseBusinessObject
{
    public int candidateSid { get; set; }
    public ArrayList summarizedResponsibilities { get; set; }
}

/// <summary>Functional speciality (position name) chosen for a professional experience.</summary>
[Serializable]
public class ProExpFunctionalSpeciality : BaseBusinessObject
{
    /// <summary>
    /// The flag is separate from PositionNameSid, which keeps whatever value it is given whether or
    /// not the flag is set.
    /// </summary>
    public bool isNoneOfTheAbove { get; set; }
    public int PositionNameSid { get; set; }
}

/// <summary>Position title offered for a candidate function.</summary>
[Serializable]
public class CandidatePositionName : BaseBusinessObject
{
    public string Description { get; set; }
}

[Serializable]
public class OtherKeyRelationships : BaseBusinessObject
{
    public int CandidateProExpSid { get; set; }
    public string KeyRelationships { get; set; }
}
