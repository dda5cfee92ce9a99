/*
 * Serializable holders for job matrix ids, candidate language entries and language criteria, and
 * city and country pairs. JobMatrix is also the base that JobMatrixSuggestion extends with the
 * names of its four parts.
 */
using System;

namespace Brilabex.Admin.Biz.Entity.Common;

[Serializable]
public class JobMatrix : BaseBusinessObject
{
    public int BusinessFunctionSid { get; set; }
    public int IndustrySid { get; set; }
    public int LevelSid { get; set; }
    public int ManagementFunctionSid { get; set; }
}

[Serializable]
public class LanguageEntity : BaseBusinessObject
{
    /// <summary>
    /// DialectId and LanguageDialectSid are plain ints set separately; nothing here ties one to the
    /// other.
    /// </summary>
    public int DialectId { get; set; }
    public int SpokenCompetencySid { get; set; }
    public int WrittenCompetencySid { get; set; }
    public string Language { get; set; }
    public int LanguageDialectSid { get; set; }
}

[Serializable]
public class LanguageDialectEntity : BaseBusinessObject
{
    public int languageDialectSid { get; set; }
}

[Serializable]
public class LanguageRelatedCriteriaEntity : BaseBusinessObject
{
    public int DirectSupervisorSid { get; set; }
    public string MakePresentation { get; set; }
    public int PlaceInList { get; set; }
    public string WriteReport { get; set; }
    public string Language { get; set; }
    public int LanguageSid { get; set; }
    public int MakePresentationSid { get; set; }
    public int WriteReportSid { get; set; }
}

[Serializable]
public class LocationEntity : BaseBusinessObject
{
    public string CityName { get; set; }
    /// <summary>
    /// City and country ids are short, so they cannot exceed 32767, unlike the int ids in the other
    /// classes.
    /// </summary>
    public short CitySid { get; set; }
    public string CountryName { get; set; }
    public short CountrySid { get; set; }
}
