/*
 * Keeps a form subscribed to a callback server over TCP and raises RemoteCalledReceived for events
 * the server pushes. Subscribe sets the status to Subscribing and starts an asynchronous connect.
 * The connect callback sends the Subscribe packet and starts a receive loop that reads an 8-byte
 * header, then the body, and hands each packet to OnPacketReceived on the UI thread. A
 * SubscribeReply marks the form Subscribed and starts the Ping timer. An UnsubscribeReply, a
 * closed socket or a send failure leads to Unsubscribed, which re-arms the reconnect timer unless
 * the form is closing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using EF;

namespace EN
{
	/// <summary>
	/// 远程回调画面通知处理的回调函数原型声明。
	/// </summary>
	public delegate void RemoteCallbackReceivedDelegate(int eventId, string message);

	public class FormRemoteCallback : EFForm
	{
		private IContainer components = null;

		/// <summary>
		/// 客户端套接口对象。
		/// </summary>
		private Socket _clientSocket;

		/// <summary>
		/// 回调服务器端点。
		/// </summary>
		private IPEndPoint _remoteIPEndPoint;

		/// <summary>
		/// 已接收的数据包。
		/// </summary>
		private Queue _receivedPackets;

		/// <summary>
		/// 消息响应ID。
		/// </summary>
		private int[] _eventIds;

		/// <summary>
		/// 窗体当前状态。
		/// </summary>
		private FormStatus _formStatus;

		/// <summary>
		/// 发送数据的自动同步对象。
		/// </summary>
		private AutoResetEvent _sendAutoEvnet;

		/// <summary>
		/// 窗体状态的同步对象。
		/// </summary>
		private Mutex _formStatusMutex;

		/// <summary>
		/// 心跳计时器对象。
		/// </summary>
		private System.Windows.Forms.Timer timerPulse;

		/// <summary>
		/// 连接重试计时器对象。
		/// </summary>
		private System.Windows.Forms.Timer timerReconnect;

		/// <summary>
		/// 心跳间隔时间。
		/// </summary>
		private int _nPulseInterval;

		/// <summary>
		/// 连接重试间隔时间。
		/// </summary>
		private int _nReconnectInterval;

		/// <summary>
		/// 请求窗体关闭。
		/// </summary>
		private bool _bWaitingForClose;

		/// <summary>
		/// 本客户注册的回调服务器的IP(设置为空时自动动态获取)。
		/// </summary>
		private string _sRemoteIpAdress;

		/// <summary>
		/// 本客户注册的回调服务器的端口。
		/// </summary>
		private int _nRemotePort;

		/// <summary>
		/// 消息刷新处理间隔时间。
		/// </summary>
		private TimeSpan _nCallbackInterval;

		/// <summary>
		/// 上一次发生远程通知消息的时间。
		/// </summary>
		private DateTime _lastCallBackTime;

		/// <summary>
		/// 接收到消息通知时发生的事件。
		/// </summary>
		[
		Category("EN 事件"),
		Description("当接收到消息通知时发生。")
		]
		public event RemoteCallbackReceivedDelegate RemoteCalledReceived;

		/// <summary>
		/// 远程回调画面客户端构造函数。
		/// </summary>
		public FormRemoteCallback()
		{
			_nPulseInterval = 5 * 1000;

			_nReconnectInterval = 5 * 1000;

			_nRemotePort = 8080;

			_bWaitingForClose = false;

			_nCallbackInterval = new TimeSpan(0, 0, 0, 0, 5 * 1000);

			InitializeComponent();

			_formStatusMutex = new Mutex();

			_sendAutoEvnet = new AutoResetEvent(false);

			_receivedPackets = new Queue();

			timerPulse = new System.Windows.Forms.Timer();

			timerReconnect = new System.Windows.Forms.Timer();

			timerPulse.Interval = _nPulseInterval;
			timerPulse.Tick += new EventHandler(timerPulse_Tick);

			timerReconnect.Interval = _nReconnectInterval;
			timerReconnect.Tick += new EventHandler(timerReconnect_Tick);

			// Starting one interval in the past lets the very first SendEvent pass the throttle in
			// OnPacketReceived.
			_lastCallBackTime = DateTime.Now - _nCallbackInterval;
		}

		/// <summary>
		/// 释放此窗体及其所有部件使用的所有资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 远程画面画面的初始化函数。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// FormRemoteCallback
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(1016, 653);
			this.MinimizeBox = false;
			this.Name = "FormRemoteCallback";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "远程回调画面";
			this.Closing += new CancelEventHandler(FormRemoteCallback_Closing);
		}

		/// <summary>
		/// 本客户端注册的回调服务器地址。
		/// </summary>
		[
		Category("EN 属性"),
		Description("远程消息服务器的IP地址。")
		]
		public string RemoteIpAdress
		{
			get { return _sRemoteIpAdress; }
			set { _sRemoteIpAdress = value; }
		}

		/// <summary>
		/// 本客户端注册的回调服务器的端口。
		/// </summary>
		[
		Category("EN 属性"),
		DefaultValue(8080),
		Description("远程消息服务器的端口号。")
		]
		public int RemotePort
		{
			get { return _nRemotePort; }
			set { _nRemotePort = value; }
		}

		/// <summary>
		/// 心跳间隔
		/// </summary>
		[
		Category("EN 属性"),
		Description("心跳间隔时间。")
		]
		public int PulseInterval
		{
			get { return _nPulseInterval; }
			set
			{
				_nPulseInterval = value;
				timerPulse.Interval = value;
			}
		}

		/// <summary>
		/// 重试间隔。
		/// </summary>
		[
		Category("EN 属性"),
		Description("连接重试间隔时间。")
		]
		public int ReconnectInterval
		{
			get { return _nReconnectInterval; }
			set
			{
				_nReconnectInterval = value;
				timerReconnect.Interval = value;
			}
		}

		/// <summary>
		/// 通知刷新间隔。
		/// </summary>
		[
		Category("EN 属性"),
		Description("刷新间隔时间。")
		]
		public int CallbackInterval
		{
			get { return (int)_nCallbackInterval.TotalMilliseconds; }
			set { _nCallbackInterval = new TimeSpan(0, 0, 0, 0, value); }
		}

		/// <summary>
		/// 远程回调画面要注册消息ID列表。
		/// </summary>
		[
		Category("EN 属性"),
		Description("当前窗体需要响应的通知消息ID的集合。"),
		Editor(typeof(ArrayEditor), typeof(UITypeEditor))
		]
		public int[] EvnetId
		{
			get
			{
				// Never returns null, so the property grid's array editor always has an array;
				// Subscribe checks the field itself and rejects both null and empty.
				if (_eventIds == null)
					_eventIds = new int[0];

				return _eventIds;
			}
			set { _eventIds = value; }
		}

		/// <summary>
		/// 远程画面状态。
		/// </summary>
		private FormStatus FormStatus
		{
			get
			{
				_formStatusMutex.WaitOne();
				FormStatus retval = _formStatus;
				_formStatusMutex.ReleaseMutex();

				return retval;
			}
			set
			{
				_formStatusMutex.WaitOne();
				_formStatus = value;
				_formStatusMutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// 向回调服务器注册当前客户。
		/// </summary>
		public void Subscribe()
		{
			// When called off the UI thread, the method re-enters itself through Invoke and blocks
			// until the form thread has run it.
			if (InvokeRequired)
			{
				SimpleDelegate d = new SimpleDelegate(Subscribe);

				Invoke(d);
				return;
			}

			if ((_eventIds == null) || (_eventIds.Length < 1))
			{
				MessageBox.Show(this, "当前窗体未设置任何需要响应的消息ID。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// Only Unknown and Unsubscribed go on to a new connection; the other three states show
			// a notice and return.
			switch (FormStatus)
			{
			case FormStatus.Subscribing:
				MessageBox.Show(this, "正在向远程回调服务器注册当前客户。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			case FormStatus.Subscribed:
				MessageBox.Show(this, "已经向远程回调服务器注册了当前客户。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			case FormStatus.Unsubscribing:
				MessageBox.Show(this, "正在向远程回调服务器注销当前客户。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;				
			}

			// Setting Subscribing first also turns off the reconnect timer, so a tick cannot start
			// a second connect while this one is pending.
			UpdateFormStatus(FormStatus.Subscribing, null);
			BeginConnect();
		}

		/// <summary>
		/// 通知回调服务器 注册客户端要接收消息ID列表。
		/// </summary>
		public void SubscribeEvents()
		{
			if ((_clientSocket != null) && (_clientSocket.Connected))
			{
				PacketBuffer packet = new PacketBuffer(CommandType.Subscribe);

				// The body holds EFUserId, then the form Name zero-terminated, then the number of
				// ids, then each id as a big-endian uint.
				packet.Write(this.EFUserId);
				packet.Write(this.Name);
				packet.Write((uint)_eventIds.Length);

				foreach (uint eventid in _eventIds)
				{
					// Ids below 256 (CommandType.User) are reserved; a single such id abandons the
					// whole packet, so no Subscribe packet is sent.
					if (eventid < (uint)CommandType.User)
					{
						MessageBox.Show(this, "小于256的消息ID为系统保留", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					packet.Write(eventid);
				}

				BeginSend(packet);
			}
		}

		/// <summary>
		/// 通知回调服务器,注销本客户端。
		/// </summary>
		public void Unsubscribe()
		{
			if (InvokeRequired)
			{
				SimpleDelegate d = new SimpleDelegate(Unsubscribe);

				Invoke(d);
				return;
			}

			UnsubscribeEvents();

			// Pauses 500 ms on the calling thread between queuing the Unsubscribe packet and
			// shutting the socket down.
			Thread.Sleep(500);

			Disconnect();
		}

		/// <summary>
		///  通知回调服务器,注销要接收事件ID列表。
		/// </summary>
		public void UnsubscribeEvents()
		{
			if ((_clientSocket != null) && (_clientSocket.Connected))
			{
				PacketBuffer packet = new PacketBuffer(CommandType.Unsubscribe);

				BeginSend(packet);
			}
		}

		/// <summary>
		/// 开始连接远程回调服务器。
		/// </summary>
		public void BeginConnect()
		{
			try
			{
				// An endpoint that cannot be built ends the attempt as Unsubscribed, which arms
				// the reconnect timer unless the form is closing.
				if (!SetRemoteIPEndPoint())
				{
					UpdateFormStatus(FormStatus.Unsubscribed, null);
					return;
				}

				_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

				// Non-blocking mode; the connect, sends and receives all go through Begin/End
				// calls with callbacks.
				_clientSocket.Blocking = false;

				_clientSocket.BeginConnect(_remoteIPEndPoint, new AsyncCallback(ConnectCallback), _clientSocket);
			}
			catch (Exception e)
			{
				UpdateFormStatus(FormStatus.Unsubscribed, e.Message);
			}
		}

		/// <summary>
		/// 远程连接异步回调函数。
		/// </summary>
		public void ConnectCallback(IAsyncResult ar)
		{
			try
			{
				Socket clientSocket = (Socket)ar.AsyncState;

				// EndConnect throws when the connection failed, and the catch reports that as
				// Unsubscribed.
				clientSocket.EndConnect(ar);
                
				// This runs on a callback thread. The Subscribe packet is queued before the
				// receive loop starts, and the SubscribeReply that loop reads is what moves the
				// status to Subscribed.
				SubscribeEvents();

				BeginReceive();
			}
			catch (Exception e)
			{
				UpdateFormStatus(FormStatus.Unsubscribed, e.Message);
			}
		}

		/// <summary>
		/// 断开与回调服务器的联接。
		/// </summary>
		public void Disconnect()
		{
			if (_clientSocket != null)
			{
				try
				{
					// If Shutdown or Close throws, the catch still drops the reference, but the
					// pulse timer is left as it was.
					_clientSocket.Shutdown(SocketShutdown.Both);

					_clientSocket.Close();

					_clientSocket = null;

					timerPulse.Enabled = false;
				}
				catch
				{
					_clientSocket = null;
				}

				// Reached only when a socket existed; with no socket, Disconnect changes nothing,
				// including the status.
				UpdateFormStatus(FormStatus.Unsubscribed, null);
			}
		}

		/// <summary>
		/// 开始从回调服务器接收数据。
		/// </summary>
		public void BeginReceive()
		{
			try
			{
				StateObject stateObject = new StateObject();

				stateObject._clientSocket = _clientSocket;
				stateObject._packet = new PacketBuffer(CommandType.Invalid);
				stateObject._readingHeader = true;
				stateObject._bytesRead = 0;

				_clientSocket.BeginReceive(stateObject._packet.HeaderBuffer, 0, PacketBuffer.HeaderBufferLenght, SocketFlags.None, new AsyncCallback(ReceiveCallback), stateObject);
			}
			catch (Exception e)
			{
				// A failure to start receiving is only written to the console; the status is not
				// changed.
				Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// 接收数据异步回调函数。
		/// </summary>
		/// <remarks>先接收包的头部数据，再联接接收包的主体数据，这样一个包接收完毕。</remarks>
		public void ReceiveCallback(IAsyncResult ar)
		{
			try
			{
				StateObject stateObject			= (StateObject)ar.AsyncState;
				Socket clientSocket				= stateObject._clientSocket;
				PacketBuffer packet				= stateObject._packet;
				int bytesRead					= _clientSocket.EndReceive(ar);

				// Zero bytes means the server closed the connection.
				if (bytesRead == 0)
				{
					Disconnect();

					return;
				}

				stateObject._bytesRead += bytesRead;
				if (stateObject._readingHeader)
				{
					// TCP may split the header: if 3 bytes arrive first, the next receive asks for
					// the remaining 5 at offset 3.
					if (stateObject._bytesRead < PacketBuffer.HeaderBufferLenght)
					{
						clientSocket.BeginReceive(stateObject._packet.HeaderBuffer, stateObject._bytesRead, (PacketBuffer.HeaderBufferLenght - stateObject._bytesRead), SocketFlags.None,
							new AsyncCallback(ReceiveCallback), stateObject);

						return;
					}

					// Header收取完毕
					packet.ParseHeaderBuffer();
					stateObject._bytesRead = 0;
					stateObject._readingHeader = false;

					// 没有数据体了
					if (packet.Capacity <= 0)
					{
						// A header-only packet is enqueued and delivered at once; OnPacketReceived
						// expects it at the head of the queue.
						_receivedPackets.Enqueue(packet);

						// A true result, from an UnsubscribeReply or a queue mismatch, ends the
						// connection instead of reading the next header.
						if (OnPacketReceived(packet))
						{
							Disconnect();
							return;
						}

						stateObject._clientSocket = clientSocket;
						stateObject._packet = new PacketBuffer(CommandType.Invalid);
						stateObject._readingHeader = true;
						stateObject._bytesRead = 0;

						_clientSocket.BeginReceive(stateObject._packet.HeaderBuffer, 0, PacketBuffer.HeaderBufferLenght, SocketFlags.None, new AsyncCallback(ReceiveCallback), stateObject);

						return;
					}

					// 数据体还有数据
					clientSocket.BeginReceive(stateObject._packet.DataBuffer, 0, packet.Capacity, SocketFlags.None,
						new AsyncCallback(ReceiveCallback), stateObject);

					return;
				}

				// Body bytes collect in DataBuffer at offset _bytesRead; a 12-byte body received
				// as 7 then 5 bytes makes the second call ask for 5 at offset 7.
				if (stateObject._bytesRead < packet.Capacity)
				{
					clientSocket.BeginReceive(stateObject._packet.DataBuffer, stateObject._bytesRead, packet.Capacity - stateObject._bytesRead, SocketFlags.None,
						new AsyncCallback(ReceiveCallback), stateObject);

					return;
				}

				// 数据体收取完毕
				_receivedPackets.Enqueue(packet);

				if (OnPacketReceived(packet))
				{
					Disconnect();
					return;
				}

				stateObject._clientSocket = clientSocket;
				stateObject._packet = new PacketBuffer(CommandType.Invalid);
				stateObject._readingHeader = true;
				stateObject._bytesRead = 0;

				_clientSocket.BeginReceive(stateObject._packet.HeaderBuffer, 0, PacketBuffer.HeaderBufferLenght, SocketFlags.None, new AsyncCallback(ReceiveCallback), stateObject);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
				// A stale callback of a socket that a reconnect has replaced leaves the new one open.
				if (((StateObject)ar.AsyncState)._clientSocket == _clientSocket)
					Disconnect();
			}
		}

		/// <summary>
		/// 从回调服务器发送数据。
		/// </summary>
		public void BeginSend(PacketBuffer packet)
		{
			try
			{
				// With no connected socket, Disconnect runs first; the send that follows then
				// throws, and the catch reports Unsubscribed.
				if ((_clientSocket == null) || (!_clientSocket.Connected))
				{
					Disconnect();
				}
				
				byte[] buffer = packet.GetPacketData();

				// Header and body go out in one buffer from GetPacketData.
				_clientSocket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(SendCallback), _clientSocket);
			}
			catch
			{
				Disconnect();
				UpdateFormStatus(FormStatus.Unsubscribed, "无法向套接字发送信息。");
			}
        }

		/// <summary>
		/// 发送数据到服务器的异步回调函数。
		/// </summary>
		public void SendCallback(IAsyncResult ar)
		{
			try
			{
				try
				{
					Socket clientSocket = (Socket)ar.AsyncState;

					if (clientSocket.Connected)
					{
						int bytesSend = clientSocket.EndSend(ar);
					}
				}
				catch(Exception e)
				{
					Disconnect();
					UpdateFormStatus(FormStatus.Unsubscribed, e.Message);
				}
			}
			finally
			{
			}
		}

		/// <summary>
		/// 设置联接服务器的联接点。
		/// </summary>
		public bool SetRemoteIPEndPoint()
		{
			try
			{
				// With no RemoteIpAdress set, the host comes from the WSNADDR environment
				// variable. Slashes are removed and the part before the first colon is kept, so
				// //host:port becomes host; the port always comes from RemotePort.
				if ((_sRemoteIpAdress == null) || (_sRemoteIpAdress == String.Empty))
				{
					string environment = System.Environment.GetEnvironmentVariable("WSNADDR");

					if ((environment == null) || (environment == String.Empty))
					{
						MessageBox.Show(this, "设置远程主机的联接点时发生错误:无法获取 Tuxedo 服务器地址。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

					environment = environment.Replace("/", "");

					// The derived address is stored in the field, so later reconnects reuse it
					// without reading the environment again.
					_sRemoteIpAdress = environment.Split(':')[0];
				}

				// IPAddress.Parse takes only a literal IP address; a host name throws and is
				// reported by the catch.
				_remoteIPEndPoint = new IPEndPoint(IPAddress.Parse(_sRemoteIpAdress), _nRemotePort);

				return true;
			}
			catch(Exception e)
			{
				MessageBox.Show(this, "设置远程主机的联接点时发生错误:" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// 更新远程画面的状态。
		/// </summary>
		public void UpdateFormStatus(FormStatus status, string message)
		{
			if (InvokeRequired)
			{
				UpdateFormStatusDelegate d = new UpdateFormStatusDelegate(UpdateFormStatus);

				Invoke(d, new object[] { status, message });
				return;
			}
	
			// Keeps the text before the first '-', so each update replaces the previous status
			// suffix: "Title-  old" becomes "Title-  new".
			string orgTitle = Text.Split('-')[0];

			FormStatus = status;

			switch (status)
			{
			case FormStatus.Unknown:
				Text = orgTitle + "-  未知状态";
				break;
			case FormStatus.Subscribing:
				timerReconnect.Enabled = false;
				Text = orgTitle + "-  正在向远程回调服务器注册当前客户...";
				break;
			case FormStatus.Subscribed:
				timerReconnect.Enabled = false;
				Text = orgTitle + "-  正在等候远程回调通知...";
				// Pings start only once the server has acknowledged the subscription.
				timerPulse.Enabled = true;
				break;
			case FormStatus.Unsubscribing:
				timerPulse.Enabled = false;
				timerPulse.Enabled = false;
				Text = orgTitle + "-  正在向远程回调服务器注消当前客户...";
				break;
			case FormStatus.Unsubscribed:
				// While the form is closing, Unsubscribed closes it; otherwise it arms the
				// reconnect timer, which schedules a retry after ReconnectInterval.
				if (_bWaitingForClose)
					Close();
				else
					timerReconnect.Enabled = true;
				Text = orgTitle + "-  已经向远程回调服务器注消了当前了客户";
				break;
			}
		}
		
		public bool OnPacketReceived(PacketBuffer packetBuffer)
		{
			if (InvokeRequired)
			{
				PacketReceivedDelegate d = new PacketReceivedDelegate(OnPacketReceived);

				// Invoke blocks the receive thread until the UI thread has handled the packet,
				// then passes its bool result back.
				return (bool)Invoke(d, new object[] { packetBuffer });
			}

			// The receive loop enqueues each packet just before calling here, so the head is
			// normally this instance; a different one returns true and the loop disconnects.
			PacketBuffer packet = (PacketBuffer)_receivedPackets.Dequeue();

			if (!ReferenceEquals(packetBuffer, packet))
				return true;

			switch (packetBuffer.CommandType)
			{
			case CommandType.SendEvent:
				if (RemoteCalledReceived != null)
				{
					// Events that arrive within CallbackInterval of the last raised one are
					// dropped, not queued: with 5000 ms, events at 0 s, 2 s and 6 s raise only the
					// first and third.
					if (DateTime.Now - _lastCallBackTime >= _nCallbackInterval)
					{
						// Reading starts at the beginning of the body: a big-endian event id, then
						// a zero-terminated message.
						packetBuffer.ResetDataStreamPosition();

						uint eventId	= packetBuffer.ReadUInt32();
						string message	= packetBuffer.ReadString();

						RemoteCalledReceived(((int)eventId), message);
						_lastCallBackTime = DateTime.Now;
					}
				}
				break;
			case CommandType.SubscribeReply:
				UpdateFormStatus(FormStatus.Subscribed, null);
				break;
			case CommandType.UnsubscribeReply:
				UpdateFormStatus(FormStatus.Unsubscribed, null);
				// Returning true makes the receive loop disconnect once the server confirms the
				// unsubscribe.
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// 心跳计时器Tick事件。
		/// </summary>
		private void timerPulse_Tick(object sender, System.EventArgs e)
		{
			// Pings go out only while Subscribed; a Pong or any other unlisted reply is simply
			// dequeued.
			if (FormStatus == FormStatus.Subscribed)
			{
				PacketBuffer packet = new PacketBuffer(CommandType.Ping);
				BeginSend(packet);
			}
		}

		/// <summary>
		/// 重试计时器Tick事件。
		/// </summary>
		private void timerReconnect_Tick(object sender, System.EventArgs e)
		{
			if (FormStatus != FormStatus.Subscribed)
			{
				// Tears down any half-open socket before starting over. Subscribe then sets
				// Subscribing, which turns this timer off until the status drops to Unsubscribed
				// again.
				Unsubscribe();
				Subscribe();
			}
		}

		private void FormRemoteCallback_Closing(object sender, CancelEventArgs e)
		{
			// Set first, so that the Unsubscribed status produced by the disconnects below closes
			// the form instead of arming the reconnect timer.
			_bWaitingForClose = true;

			timerReconnect.Enabled = false;

			if (FormStatus == FormStatus.Subscribing)
			{
				if (MessageBox.Show(this, "正在向远程回调服务器注册当前客户, 确定要取终止该操作吗?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information)
					== DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				// Confirming aborts the pending operation by dropping the socket; returning
				// without Cancel lets the close go ahead.
				Disconnect();
				return;
			}

			if (FormStatus == FormStatus.Unsubscribing)
			{
				if (MessageBox.Show(this, "正在向远程回调服务器注销当前客户, 确定要取终止该操作吗?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information)
					== DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				Disconnect();
				return;
			}

			if (FormStatus == FormStatus.Subscribed)
			{
				Unsubscribe();
				return;
			}

			Disconnect();
		}
	}

	/// <summary>
	/// 远程通知画面回调函数原形声明。
	/// </summary>
	public delegate bool PacketReceivedDelegate(PacketBuffer packet);
	
	/// <summary>
	/// 远程通知画面状态的枚举类型。
	/// </summary>
	public enum FormStatus
	{
		Unknown,		//未知
		Subscribing,	//正在向远程回调服务器注册本客户
		Subscribed,		//已经向远程回调服务器注册了本客户
		Unsubscribed,	//已经从远程回调服务器注销了本客户
		Unsubscribing	//正在从远程回调服务器注消本客户
	}
}
