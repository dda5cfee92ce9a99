using System;

namespace Brilabex.Admin.Biz.Entity;

/// <summary>Reward points earned by a candidate.</summary>
[Serializable]
public class ResumeRewards : BaseBusinessObject
{
    public int AdvancedResumeStepRewards { get; set; }
    public int CandidateRewards { get; set; }
}

/// <summary>Reward-points partner a candidate came from.</summary>
[Serializable]
public class RewardPartner : BaseBusinessObject
{
    public string PointSymbol { get; set; }
    public string PrimaryColor { get; set; }
    public string ProviderName { get; set; }
}

/// <summary>Octopus membership data of a candidate.</summary>
[Serializable]
public class OctopusMembershipCredentials : BaseBusinessObject
{
    public int CandidateSid { get; set; }
    public string CardNumber { get; set; }
    public string IdentityNumber { get; set; }
    public string MembershipNumber { get; set; }
    public string PassportNumber { get; set; }
}
