/*
 * Tests the EN messaging library against helper server processes built from stubs/. The covered
 * areas are publish and subscribe through Meow, the DataSetParser wire format, MessageHeader
 * encoding, and FormRemoteCallback. The Bus fixture starts one MessageBus process per test class
 * and writes an EN.xml file pointing at its port into a temp directory. Open builds each
 * MeowDispatcher with that directory as the current directory, then waits for the connection and
 * for the server's log line for each subscribed id. StandIn runs a built dll with dotnet and reads
 * its port from the "listening" line; tests then block on its output lines or write commands to
 * its stdin. Direct makes Meow raise its events on the invoking thread.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EN;
using Xunit;

namespace BrilaBex.Tests
{
	// src/EN against the stand-ins in stubs/ (build them first: dotnet build stubs/MessageBus, stubs/RemoteCallback).
	public class MessageBusTests : IClassFixture<MessageBusTests.Bus>
	{
		/// <summary>
		/// Shared by every test in the class, so all Meows talk to the same server process.
		/// </summary>
		private readonly Bus bus_;
		public MessageBusTests(Bus bus) { bus_ = bus; }

		[Fact]
		public void SubscriberReceivesPublishedEventWithMessageAndDataSet()
		{
			// Events are raised on another thread, and the test thread blocks on this queue with a
			// timeout.
			var got = new BlockingCollection<EventInfo>();
			// Only the receiver subscribes, to id 1001. The sender has no ids.
			using (Meow receiver = bus_.Open(1001), sender = bus_.Open())
			{
				receiver.AfterEventReceived += (id, msg, ds) => got.Add(new EventInfo(id, msg, ds));
				DataSet sent = new DataSet("orders");
				DataTable table = sent.Tables.Add("order");
				table.Columns.Add("id", typeof(int));
				table.Columns.Add("item", typeof(string));
				table.Columns.Add("price", typeof(decimal));
				table.Rows.Add(7, "tea", 12.50m);
				// A DBNull price checks that nulls survive the trip.
				table.Rows.Add(8, "milk", DBNull.Value);
				sender.SendEvent(1001, "new orders", sent);

				EventInfo e;
				// Waits at most 10 seconds.
				Assert.True(got.TryTake(out e, 10000), "no event received");
				Assert.Equal(1001, e.EventId);
				Assert.Equal("new orders", e.Message);
				DataTable t = e.Data.Tables["order"];
				Assert.Equal("orders", e.Data.DataSetName);
				Assert.Equal(2, t.Rows.Count);
				Assert.Equal(new object[] { 7, "tea", 12.50m }, t.Rows[0].ItemArray);
				Assert.Equal(new object[] { 8, "milk", DBNull.Value }, t.Rows[1].ItemArray);
			}
		}

		[Fact]
		public void EventIdNobodySubscribedToIsNotDelivered()
		{
			var got = new BlockingCollection<int>();
			using (Meow receiver = bus_.Open(1003), sender = bus_.Open())
			{
				receiver.AfterEventReceived += (id, msg, ds) => got.Add(id);
				// The unsubscribed id 1002 is sent first, so a stray delivery would show up either
				// as the first item or in the remainder.
				sender.SendEvent(1002, "nobody", new DataSet());
				sender.SendEvent(1003, "somebody", new DataSet());
				int first;
				Assert.True(got.TryTake(out first, 10000), "no event received");
				// Gives a stray event half a second to arrive before the remainder is inspected.
				Thread.Sleep(500);
				// The first id plus whatever is left in the queue must be exactly [1003].
				Assert.Equal(new[] { 1003 }, new[] { first }.Concat(got).ToArray());
			}
		}

		[Fact]
		public void DataSetSerialisationRoundTripsEverySupportedColumnType()
		{
			// One value per column type, 16 in all.
			object[] values = { 'x', (sbyte)-5, (short)-300, -70000, -5000000000L, (byte)200, (ushort)60000,
				3000000000u, 10000000000000000000ul, 1.5f, -2.25, "héllo", -1234.5678m,
				new DateTime(2020, 2, 29, 13, 14, 15), TimeSpan.FromMinutes(-90), new byte[] { 1, 2, 255 } };
			DataSet ds = new DataSet("all");
			DataTable table = ds.Tables.Add("types");
			foreach (object v in values)
				table.Columns.Add("c" + table.Columns.Count, v.GetType());
			table.Rows.Add(values);
			// A row of 16 nulls, which DataRow stores as DBNull.
			table.Rows.Add(new object[values.Length]);

			var stream = new MemoryStream();
			// Serialize returns the number of bytes it wrote. The stream starts empty, so that
			// number must equal its length.
			long len = DataSetParser.Serialize(ds, stream, Encoding.UTF8);
			Assert.Equal(stream.Length, len);
			// Rewinds the stream so Deserialize reads from the start.
			stream.Position = 0;
			DataTable back = DataSetParser.Deserialize(stream, Encoding.UTF8).Tables["types"];

			// Column types must be restored exactly, not only the values.
			Assert.Equal(values.Select(v => v.GetType()), back.Columns.Cast<DataColumn>().Select(c => c.DataType));
			Assert.Equal(values, back.Rows[0].ItemArray);
			Assert.All(back.Rows[1].ItemArray, v => Assert.Equal(DBNull.Value, v));
		}

		[Fact]
		public void HeaderCarriesItsTimeStamp()
		{
			var sent = new MessageHeader { TimeStamp = new DateTime(2026, 12, 17, 9, 30, 15) };
			// Encode writes the header fields into HeaderBuffer. Copying that buffer into a fresh
			// header and calling Decode must restore TimeStamp.
			sent.Encode();
			var got = new MessageHeader();
			sent.HeaderBuffer.CopyTo(got.HeaderBuffer, 0);
			got.Decode();
			Assert.Equal(new DateTime(2026, 12, 17, 9, 30, 15), got.TimeStamp);
		}

		[Fact]
		public void FormReceivesRemoteCallThroughCallbackServer()
		{
			using (StandIn server = new StandIn("RemoteCallback"))
			{
				StandIn.EnsureDisplay();
				var got = new BlockingCollection<string>();
				FormRemoteCallback form = null;
				var shown = new ManualResetEventSlim();
				// The form runs its own message loop on a dedicated STA thread because
				// Application.Run blocks until the form closes.
				var ui = new Thread(() =>
				{
					form = new FormRemoteCallback { RemoteIpAdress = "127.0.0.1", RemotePort = server.Port, EvnetId = new[] { 300 } };
					form.RemoteCalledReceived += (id, msg) => got.Add(id + " " + msg);
					// Subscribe runs in Load, once the form exists on its thread. The shown event
					// tells the test thread it may continue.
					form.Load += (s, e) => { form.Subscribe(); shown.Set(); };
					Application.Run(form);
				});
				ui.SetApartmentState(ApartmentState.STA);
				// A background thread cannot keep the test process alive if the loop never ends.
				ui.IsBackground = true;
				ui.Start();
				Assert.True(shown.Wait(20000), "form did not start");
				// The server prints "subscribed" once the form's subscription arrives, and only
				// then is the call sent.
				server.WaitFor("subscribed");
				// The server reads this line from stdin. The handler rebuilds the same text from
				// the id and the message.
				server.Input("300 hello form");
				string call;
				Assert.True(got.TryTake(out call, 10000), "no remote call received");
				Assert.Equal("300 hello form", call);
				// Close has to run on the UI thread, so it is marshalled there with BeginInvoke.
				// The join is bounded at 10 seconds.
				form.BeginInvoke(new MethodInvoker(form.Close));
				ui.Join(10000);
			}
		}

		/// <summary>One bus stand-in per test class: Options reads EN.xml once per process.</summary>
		public class Bus : IDisposable
		{
			public readonly StandIn Server = new StandIn("MessageBus");
			/// <summary>
			/// A unique temp directory holds this fixture's EN.xml.
			/// </summary>
			private readonly string dir_ = Path.Combine(Path.GetTempPath(), "en-" + Guid.NewGuid().ToString("N"));

			public Bus()
			{
				Directory.CreateDirectory(dir_);
				// The default node "test" points at the server's loopback port.
				File.WriteAllText(Path.Combine(dir_, "EN.xml"), "<Meow default=\"test\"><n name=\"test\" address=\"127.0.0.1\" port=\"" +
					Server.Port + "\" check_crc=\"true\" timeout=\"3000\" pulse_interval=\"2000\"/></Meow>");
			}

			/// <summary>A Meow on its own dispatcher (own connection), connected and with its ids subscribed at the bus.</summary>
			public Meow Open(params int[] ids)
			{
				string cwd = Environment.CurrentDirectory;
				MeowDispatcher dispatcher;
				// CurrentDirectory is process-wide, so the switch is serialised and always
				// restored in finally.
				lock (this)
				{
					Environment.CurrentDirectory = dir_;
					try { dispatcher = new MeowDispatcher(); }
					finally { Environment.CurrentDirectory = cwd; }
				}
				// Direct keeps the callbacks on the thread that raises them.
				var meow = new Meow { EventId = ids, SynchronizeObject = new Direct(), Dispatcher = dispatcher };
				var connected = new ManualResetEventSlim();
				// The handler is attached before Open so the connect event cannot be missed.
				meow.AfterConnected += (s, e) => connected.Set();
				meow.Open();
				Assert.True(connected.Wait(10000), "not connected to the bus stand-in");
				// Waits for the server's log line for every subscribed id, so a send that follows
				// cannot race the subscription.
				foreach (int id in ids)
					Server.WaitFor("type 0x08 id " + id);
				return meow;
			}

			public void Dispose()
			{
				// Kills the server first, then deletes the config directory with its contents.
				Server.Dispose();
				Directory.Delete(dir_, true);
			}
		}

		/// <summary>Runs Meow's callbacks on the calling thread.</summary>
		private class Direct : ISynchronizeInvoke
		{
			/// <summary>
			/// InvokeRequired is false, so callers call Invoke directly. BeginInvoke and EndInvoke
			/// throw.
			/// </summary>
			public bool InvokeRequired { get { return false; } }
			public IAsyncResult BeginInvoke(Delegate method, object[] args) { throw new NotSupportedException(); }
			public object EndInvoke(IAsyncResult result) { throw new NotSupportedException(); }
			public object Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }
		}
	}

	/// <summary>A stand-in server from stubs/NAME (built with dotnet build) on a free loopback port.</summary>
	public class StandIn : IDisposable
	{
		/// <summary>
		/// Static, so a single Xvfb serves every StandIn in the process.
		/// </summary>
		private static Process xvfb_;
		private readonly Process process_;
		/// <summary>
		/// Filled by the output handler thread and drained by WaitFor.
		/// </summary>
		private readonly BlockingCollection<string> lines_ = new BlockingCollection<string>();
		public readonly int Port;

		public StandIn(string name)
		{
			string bin = Path.Combine(RepoRoot(), "stubs", name, "bin");
			// Takes the first matching dll anywhere under bin, whatever build folder it sits in.
			string dll = Directory.Exists(bin) ? Directory.GetFiles(bin, name + ".dll", SearchOption.AllDirectories).FirstOrDefault() : null;
			if (dll == null)
				throw new FileNotFoundException("stand-in not built: run dotnet build stubs/" + name, bin);
			// Passes 0 as the port argument.
			process_ = Start("dotnet", "\"" + dll + "\" 0", lines_);
			// The second space-separated token of the "listening" line is the port, so "listening
			// 40123" gives 40123.
			Port = int.Parse(WaitFor("listening").Split(' ')[1]);
		}

		private static Process Start(string file, string args, BlockingCollection<string> lines)
		{
			var p = new Process { StartInfo = new ProcessStartInfo(file, args)
				{ UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true } };
			// Null Data marks the end of the stream and is skipped.
			p.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
			p.Start();
			p.BeginOutputReadLine();
			return p;
		}

		/// <summary>Returns the next output line containing text.</summary>
		public string WaitFor(string text)
		{
			string line;
			// Each TryTake waits up to 10 seconds. Lines that don't match are consumed and
			// dropped, so a later WaitFor cannot see them.
			while (lines_.TryTake(out line, 10000))
				if (line.Contains(text))
					return line;
			throw new TimeoutException("stand-in never printed: " + text);
		}

		public void Input(string line)
		{
			// Flushes so the line reaches the process at once.
			process_.StandardInput.WriteLine(line);
			process_.StandardInput.Flush();
		}

		public void Dispose()
		{
			// Kill throws InvalidOperationException when the process has already exited, and that
			// case is ignored.
			try { process_.Kill(); } catch (InvalidOperationException) { }
		}

		/// <summary>WinForms under Mono needs an X display: starts Xvfb when DISPLAY is not set.</summary>
		public static void EnsureDisplay()
		{
			// Acts only on Unix when DISPLAY is unset or empty.
			if (Environment.OSVersion.Platform != PlatformID.Unix || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
				return;
			// The lock makes concurrent callers start Xvfb only once.
			lock (typeof(StandIn))
				if (xvfb_ == null)
				{
					var display = new BlockingCollection<string>();
					// Xvfb prints its display number and is ended once this test process is gone.
					xvfb_ = Start("sh", "-c \"Xvfb -displayfd 1 -nolisten tcp & while kill -0 " +
						Process.GetCurrentProcess().Id + " 2>/dev/null; do sleep 1; done; kill $!\"", display);
					string number;
					if (!display.TryTake(out number, 10000))
						throw new TimeoutException("Xvfb did not start");
					// Sets DISPLAY for this process so WinForms connects to the new display.
					Environment.SetEnvironmentVariable("DISPLAY", ":" + number);
				}
		}

		private static string RepoRoot([CallerFilePath] string source = "")
		{
			// Walks up from the base directory to the first folder that holds both stubs and
			// src/EN.
			for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
				if (Directory.Exists(Path.Combine(dir, "stubs")) && Directory.Exists(Path.Combine(dir, "src", "EN")))
					return dir;
			// Otherwise falls back to two levels above this source file's compile-time path.
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
		}
	}
}
