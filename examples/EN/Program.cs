// Example for src/EN. Run from examples/EN (EN.xml is read from the current directory):
//   mono bin/Debug/net48/ENExample.exe                 two Meow components on the bus in EN.xml
//   mono bin/Debug/net48/ENExample.exe callback PORT   a FormRemoteCallback screen (needs a display)
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EN;

class Program
{
	static int Main(string[] args)
	{
		if (args.Length == 2 && args[0] == "callback")
		{
			Application.Run(new CallbackScreen(int.Parse(args[1])));
			return 0;
		}
		var connected = new CountdownEvent(2);
		var received = new ManualResetEvent(false);
		using (Meow listener = new Meow { EventId = new[] { 1001 }, SynchronizeObject = new Direct() },
			publisher = new Meow { SynchronizeObject = new Direct() })
		{
			listener.AfterConnected += (s, e) => connected.Signal();
			publisher.AfterConnected += (s, e) => connected.Signal();
			listener.AfterEventReceived += (id, message, ds) =>
			{
				Console.WriteLine("received event {0}: {1}", id, message);
				foreach (DataTable table in ds.Tables)
					foreach (DataRow row in table.Rows)
						Console.WriteLine("  {0}: {1}", table.TableName, string.Join(", ", row.ItemArray));
				received.Set();
			};
			listener.Open();
			publisher.Open();
			if (!connected.Wait(10000))
			{
				Console.WriteLine("no bus at the address in EN.xml");
				return 1;
			}
			var data = new DataSet("orders");
			DataTable order = data.Tables.Add("order");
			order.Columns.Add("id", typeof(int));
			order.Columns.Add("item", typeof(string));
			order.Columns.Add("price", typeof(decimal));
			order.Rows.Add(7, "tea", 12.50m);
			order.Rows.Add(8, "milk", 3.20m);
			publisher.SendEvent(1001, "new orders", data);
			Console.WriteLine("sent event 1001");
			return received.WaitOne(10000) ? 0 : 1;
		}
	}

	/// <summary>Runs Meow's callbacks on the calling thread (a console program has no UI thread).</summary>
	class Direct : ISynchronizeInvoke
	{
		public bool InvokeRequired { get { return false; } }
		public IAsyncResult BeginInvoke(Delegate method, object[] args) { throw new NotSupportedException(); }
		public object EndInvoke(IAsyncResult result) { throw new NotSupportedException(); }
		public object Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }
	}

	/// <summary>A screen that subscribes to event 300 on the remote-callback server and prints the calls.</summary>
	class CallbackScreen : FormRemoteCallback
	{
		public CallbackScreen(int port)
		{
			RemoteIpAdress = "127.0.0.1";
			RemotePort = port;
			EvnetId = new[] { 300 };
			RemoteCalledReceived += (id, message) => Console.WriteLine("remote call {0}: {1}", id, message);
			Load += (s, e) => Subscribe();
		}
	}
}
