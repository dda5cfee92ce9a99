// MeowReceivedEventDelegate.cs
//

using System.Data;

namespace EN
{
/// <summary>
/// Callback signature taking an integer event id, message text and an ADO.NET DataSet.
/// </summary>
public delegate void MeowReceivedEventDelegate(int eventId, string message, DataSet ds);
}
