using System.Data;

namespace EN
{
	/// <summary>
	/// One received bus event, handed to every Meow that holds its id.
	/// </summary>
	public class EventInfo
	{
		private readonly int eventId_;
		private readonly string message_;
		private readonly DataSet data_;

		public EventInfo(int eventId, string message, DataSet data)
		{
			eventId_ = eventId;
			message_ = message;
			data_ = data;
		}

		public int EventId { get { return eventId_; } }
		public string Message { get { return message_; } }
		public DataSet Data { get { return data_; } }
	}
}
