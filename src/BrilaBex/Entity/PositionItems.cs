/*
 * Serializable holders for a position's weighted objectives, responsibilities, character
 * strengths, winning attributes, key relationships and qualifications. It also holds the rows that
 * rank these items in a search and in the ranking sliders. Weights use mixed numeric types:
 * double, decimal and int.
 */
using System;
using System.Collections;

namespace Brilabex.Admin.Biz.Entity;

[Serializable]
public class PositionObjectives : BaseBusinessObject
{
    /// <summary>
    /// ObjectiveResp is an untyped ArrayList that starts null; nothing here fixes what it holds.
    /// </summary>
    public ArrayList ObjectiveResp { get; set; }
    public double Percentage { get; set; }
    public string ObjectiveSidAchievement { get; set; }
}

[Serializable]
public class PositionResponsibilities : BaseBusinessObject
{
    public bool IsFind { get; set; }
    public double Percentage { get; set; }
    public int PosObjSid { get; set; }
    public int ResponsibilitySid { get; set; }
    public string ResponsibilitySidDescription { get; set; }
    public double Score { get; set; }
    public int PlaceInList { get; set; }
    public string Type { get; set; }
}

[Serializable]
public class PositionCharacter : BaseBusinessObject
{
    /// <summary>
    /// Percentage is decimal here and in PositionWinningAttributes, double in PositionObjectives
    /// and PositionResponsibilities, and int in the RankingDisplay rows. Moving a double or decimal
    /// into an int needs an explicit cast, which drops the fraction, so 33.7 becomes 33.
    /// </summary>
    public decimal Percentage { get; set; }
    public string strength { get; set; }
    public int TypeRatingSid { get; set; }
    public int placeInList { get; set; }
    public int strengthSid { get; set; }
}

[Serializable]
public class PositionWinningAttributes : BaseBusinessObject
{
    public decimal Percentage { get; set; }
    public int TypeRatingSid { get; set; }
    public string WinningAttributesSidDescription { get; set; }
    public int OrderInList { get; set; }
    public int WinningAttributesSid { get; set; }
}

[Serializable]
public class PositionOtherKeyRelationships : BaseBusinessObject
{
    public int JobPositionSid { get; set; }
    public string KeyRelationships { get; set; }
}

[Serializable]
public class PositionQualifications : BaseBusinessObject
{
    public int DegreeSid { get; set; }
    public int JobPositionSid { get; set; }
    public string Other { get; set; }
    public string PrefMajor { get; set; }
    public string ProfessionalCertificate { get; set; }
    public string DegreeName { get; set; }
    public int ProfCertSid { get; set; }
}

/// <summary>Ranking weight of a responsibility, characteristic or winning attribute in a position search.</summary>
[Serializable]
public class PositionSearchRating : BaseBusinessObject
{
    /// <summary>
    /// OrderInList is short here and in the characteristic and attribute display rows, but int in
    /// PositionWinningAttributes.
    /// </summary>
    public short OrderInList { get; set; }
    public int RespWeightage { get; set; }
    public string TypeDescription { get; set; }
}

[Serializable]
public class PositionSearchType : BaseBusinessObject
{
    public string Description { get; set; }
    public int JobPositionId { get; set; }
    /// <summary>
    /// MatchValue is short, so it fits -32768 to 32767.
    /// </summary>
    public short MatchValue { get; set; }
}

/// <summary>One row of a ranking slider group (goals and responsibilities, characteristics, winning attributes).</summary>
[Serializable]
public class RankingDisplayResponsibilities : BaseBusinessObject
{
    public string Description { get; set; }
    public int Percentage { get; set; }
    /// <summary>
    /// The responsibilities row is ordered by Srno, while the other two display rows use
    /// OrderInList.
    /// </summary>
    public int Srno { get; set; }
}

[Serializable]
public class RankingDisplayCharacteristics : BaseBusinessObject
{
    public string Description { get; set; }
    public int Percentage { get; set; }
    public short OrderInList { get; set; }
}

[Serializable]
public class RankingDisplayWinningAttributes : BaseBusinessObject
{
    public string Description { get; set; }
    public int Percentage { get; set; }
    public short OrderInList { get; set; }
}
