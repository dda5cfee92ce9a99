namespace EN
{
/// <summary>
/// Technology Meowd Connection Return enums.
/// </summary>
public enum MeowResut
{
    /// <summary>
    /// Succeeded is 0, the enum default, so an unassigned MeowResut value reads as success.
    /// </summary>
    Succeeded,
    Failed
}
}
