/*
 * Delegate signatures used to re-invoke form methods on the UI thread.
 */
namespace EN
{
	public delegate void SimpleDelegate();

	public delegate void UpdateFormStatusDelegate(FormStatus status, string message);
}
