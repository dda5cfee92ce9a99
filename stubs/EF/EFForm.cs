// Stand-in for the outside EF framework's base form: only the member src/EN calls.
namespace EF
{
	public class EFForm : System.Windows.Forms.Form
	{
		/// <summary>The signed-in user's id, sent with each remote-callback subscription.</summary>
		public string EFUserId { get; set; } = System.Environment.UserName;
	}
}
