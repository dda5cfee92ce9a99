/*
 * Serializable row describing one candidate's standing in an open position, from application
 * through hire and retention; it only carries values.
 */
using System;

namespace Brilabex.Admin.Biz.Entity;

/// <summary>State of one candidate within an open position (applicant, long/short list, hire, retention).</summary>
[Serializable]
public class OpenJobDetails : BaseBusinessObject
{
    public string CandidateFullName { get; set; }
    public int CandidateSid { get; set; }
    public int CloseCharge { get; set; }
    public string FirstName { get; set; }
    /// <summary>
    /// HiredDate, RetentionDate and StartDate are non-nullable DateTime values, so an unset date
    /// reads as DateTime.MinValue.
    /// </summary>
    public DateTime HiredDate { get; set; }
    public string InvitationStatus { get; set; }
    public bool IsHired { get; set; }
    /// <summary>
    /// IsRetained is an int while the other Is* members are bools, so it can hold more than two
    /// values.
    /// </summary>
    public int IsRetained { get; set; }
    public bool IsSelected { get; set; }
    public bool IsShortListed { get; set; }
    public int JobPositionSid { get; set; }
    public string NotRetentionReason { get; set; }
    public int RetentionCharge { get; set; }
    public DateTime RetentionDate { get; set; }
    public int Salary { get; set; }
    public DateTime StartDate { get; set; }
    public double Weighting { get; set; }
    public string EmailId { get; set; }
    public string FirstNameZhCn { get; set; }
    public string LastName { get; set; }
    public string LastNameZhCn { get; set; }
    public bool IsApplicant { get; set; }
}
