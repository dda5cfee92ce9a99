using System;

namespace Brilabex.Admin.Biz.Entity.Common;

/// <summary>A stored job-matrix combination with the names of its parts, as the suggestion pop-up lists it.</summary>
[Serializable]
public class JobMatrixSuggestion : JobMatrix
{
    public string ManagementFunction { get; set; }
    public string Level { get; set; }
    public string BusinessFunction { get; set; }
    public string Industry { get; set; }
}
