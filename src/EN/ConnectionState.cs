// ConnectionState.cs
//


namespace EN
{
/// <summary>
/// Public states with no explicit values, so members are numbered from zero in declaration order.
/// </summary>
public enum ConnectionState
{
    /// <summary>
    /// Value zero, so an unset field of this type reads as WaiteForConnecting.
    /// </summary>
    WaiteForConnecting,
    Connecting,
    Connected,
    Disconnecting,
    Disconnected
}
}
