// MeowDisconnectedDelegation.cs
//


namespace EN
{
/// <summary>
/// Signature for a parameterless callback that returns nothing.
/// </summary>
public delegate void MeowDisconnectedDelegation();
}
