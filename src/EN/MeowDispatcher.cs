/*
 * Shares one TCP connection to a message routing server among all registered Meow subscribers.
 * Registering a subscriber while disconnected arms a one-shot timer, and the timer connects,
 * starts a send thread and a receive thread, and queues a login request. The send thread writes
 * one message at a time and, after each request, waits for a reply token on
 * waiteReplyMessageQueue. The receive thread puts a token there for each confirm or refuse reply,
 * and it hands routed events to pool threads that deliver them to interested subscribers.
 * Disconnect tears the session down by putting a logout-confirm block on every queue, which ends
 * both worker loops, and it can re-arm the timer to reconnect. mutex_ guards the connection state
 * and registration; meowstLock_ guards the subscriber collection, and code that needs both takes
 * mutex_ first.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading; 



//数据到达，执行NotifyReceivedEvent(MessageBlock mb)

namespace EN
{
	/// <summary>
	/// Dispatcher的状态
	/// </summary>
	/*Disconnected -----连接请求成功,启动发送/接收线程log in-------Connecting
		  |												确认登录				|
		  |				 									|			  		V
		  ^--从发送/接收线程通知ui<----线程退出<---Disconnecting<--d--Connected
	*/
	/*Disconnected<----------------------------------------
		|	|创建发送读取线程，连接server 								|
		|	^---<--WaiteForConnecting -<-设置等待			|
		| 连接成功								|				^
		^													|				|
		Connecting---请求登录--------------------------------
		| 确认登录												|
		^													|
		Connected											|
		| 请求退出											|
		^													|
		Disconnecting-从发送线程通知，或从发送中断回到<----
	 */
	public class MeowDispatcher : System.ComponentModel.Component
	{
		//和register相关的字段
		private System.Timers.Timer timer_;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created on first read of Instance and shared by every Meow that opens without its own
		/// dispatcher.
		/// </summary>
		public static MeowDispatcher instance_; 

		/// <summary>
		/// Subscribers currently registered; the timer only starts a login while this is non-empty.
		/// </summary>
		private MeowCollection meows_;
		/// <summary>
		/// Taken by the state accessors, registration, the timer and Disconnect. Because a Mutex is
		/// re-entrant for its owner, State can be read while this is already held.
		/// </summary>
		private Mutex mutex_;
		private Mutex meowstLock_;
		private ConnectionState state_;
		private Socket socket_;
		private SyncQueue recvMessageQueue;
		/// <summary>
		/// Sends are serialized through sendMessageQueue. waiteReplyMessageQueue carries one token
		/// per server reply, and must stay separate from the other queues so that the send thread
		/// can wait for a reply without consuming incoming messages.
		/// </summary>
		public SyncQueue sendMessageQueue;
		
		//waiteReplyMessageQueue必须单独一个队列。
		public SyncQueue waiteReplyMessageQueue;

		public MeowDispatcher(IContainer container)
		{
			container.Add((IComponent)this);
			InitializeComponent();
			this.Initialize();
		}

		public MeowDispatcher()
		{
			InitializeComponent();
			this.Initialize();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.timer_ = new System.Timers.Timer();
			this.pulseTimer = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.timer_)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pulseTimer)).BeginInit();
			this.timer_.AutoReset = false;
			this.timer_.Interval = 1000D;
			this.timer_.Elapsed += new System.Timers.ElapsedEventHandler(this.timer__Elapsed);
			this.pulseTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.pulseTimer_Elapsed);
			((System.ComponentModel.ISupportInitialize)(this.timer_)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pulseTimer)).EndInit();
		}
		#endregion

		/// <summary>
		/// Runs from both constructors. The ping timer starts at once with the configured pulse
		/// interval; pings made while disconnected are dropped by EnqueueSendMessage. The one-shot
		/// connect timer fires after 10 ms and does nothing further if no subscriber has registered
		/// yet.
		/// </summary>
		public void Initialize()
		{
			state_ = ConnectionState.Disconnected;
			meows_ = new MeowCollection();
			registedEvent = new ArrayList();
			mutex_ = new Mutex();
			meowstLock_ = new Mutex();
			recvMessageQueue = new SyncQueue(1024);
			sendMessageQueue = new SyncQueue(1024);
			waiteReplyMessageQueue = new SyncQueue(1024);

			pulseTimer.Interval = Options.Instance.PulseInterval;
			pulseTimer.Start();

			timer_.Interval = 10;
			timer_.Start();
		}

		#region register

		/// <summary>
		/// 获取对象实例
		/// </summary>
		public static MeowDispatcher Instance
		{
			get
			{
				if(instance_ == null)
					instance_ = new MeowDispatcher();
				return instance_;
			}
		}

		/// <summary>
		/// OnMeowOpened runs only when the subscriber is newly added, so repeated registrations
		/// raise AfterOpened once.
		/// </summary>
		private void AddMeow(Meow meow)
		{
			try
			{
				meowstLock_.WaitOne();
				if(meows_.Add(meow))
					meow.OnMeowOpened();
			}
			finally
			{
				meowstLock_.ReleaseMutex();
			}
		}
		
		private bool RemoveMeow(Meow meow)
		{
			try
			{
				meowstLock_.WaitOne();
				if(meows_.Remove(meow))
				{
					meow.OnMeowClosed();
					return true;
				}
				return false;
			}
			finally
			{
				meowstLock_.ReleaseMutex();
			}

		}

		/// <summary>
		/// While connected, subscribes only to ids missing from registedEvent, so two subscribers
		/// with id 5 cause one subscribe request. While Connecting or WaiteForConnecting nothing
		/// more is done here; the login confirmation later calls each subscriber's
		/// OnDispatcherConnected, which re-enters this method and subscribes then.
		/// </summary>
		public bool RegistMeow(Meow meow)
		{
			try
			{
				mutex_.WaitOne();
				AddMeow(meow);
				if(State == ConnectionState.Connected)
				{
					foreach(int eventId in meow.EventId)	
					{
						if(!registedEvent.Contains(eventId))
						{
							SubscribeEvent(eventId);
							registedEvent.Add(eventId);
						}
					}
				}
				//否则等待连接
				else if(State == ConnectionState.Disconnected)
				{
					// Uses a 100 ms delay so the first login starts soon after the first
					// registration.
					timer_.Interval = 100;
					timer_.Start();
				}
			}
			finally
			{
				mutex_.ReleaseMutex();
			}
			return true;
		}

		public void UnregistMeow(Meow meow)
		{
			try
			{
				mutex_.WaitOne();
				bool result = RemoveMeow(meow);
				if(State == ConnectionState.Connected)
				{
					// When the subscriber was not in the collection and the collection is empty,
					// logs out. Otherwise it unsubscribes each of the subscriber's ids that no
					// remaining subscriber lists. For example, if A has {1, 2}, B has {2} and A
					// leaves, only id 1 is unsubscribed; if that empties registedEvent, the
					// session logs out.
					if(!result && meows_.Count == 0)		//如果meow没找到且集合已空
					{
						Logout();
					}
					else									//检查是否有事件已经没有监听，需要退订
					{
						foreach(int eventId in meow.EventId)	
						{
							ArrayList meows = meows_.GetMeowsByEventId(eventId);
							if(meows.Count == 0)
							{
								UnsubscribeEvent(eventId);
								// ArrayList.Remove compares boxed ints by value, so this removes
								// the matching id.
								registedEvent.Remove(eventId);
								if(registedEvent.Count == 0)
									Logout();
							}
						}
					}
				}
			}
			finally
			{
				mutex_.ReleaseMutex();
			}
		}

		#endregion

		#region Connecting

		/// <summary>
		/// 不定期检查是否连接。
		/// 在这样的状态下响应
		/// 当前状态:Disconnected,将进行分发队列中所有Meow的BeginLogin(),并把状态设置为Connecting。
		/// 							如果有Meow，先把自己状态设置WaiteForConnecting|
		/// Connecting:进入Connecting状态的途径
		/// 1，在Disconnected状态，由定时器自动进入
		/// 2.连接线程出错，致使连接中断连接
		/// 3.Connectd状态下出错，线程报发送错误，等到发送错误后，才进入Disconnecting
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer__Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Fires once per Start because AutoReset is false. It is re-armed by RegistMeow, by
			// Disconnect with reconnect, and by a failed BeginLogin.
			try
			{
				mutex_.WaitOne(); //为了使对队列元素访问具有原子粒度
				
				switch(State)
				{
					case ConnectionState.Connecting: break;
					case ConnectionState.Connected: break;
					case ConnectionState.Disconnecting: break;	
					// Both waiting states retry the login when subscribers exist; with none, the
					// state settles at Disconnected until the next registration.
					case ConnectionState.WaiteForConnecting:
					case ConnectionState.Disconnected:
						if(this.meows_.Count != 0)
							BeginLogin('C');
						else
							State = ConnectionState.Disconnected;
						break;
				}
			}
			finally
			{
				mutex_.ReleaseMutex();
			}
		}
		#endregion

		#region 状态,由于此时可能在多个线程上存取状态，因此保护
		/// <summary>
		/// Each access takes mutex_, so callers that already hold it, such as RegistMeow or the
		/// timer, read a value that cannot change until they release it.
		/// </summary>
		private ConnectionState State
		{
			get
			{
				try
				{
					mutex_.WaitOne();
					return state_;
				}
				finally
				{
					mutex_.ReleaseMutex();
				}
			}
			
			set
			{
				try
				{
					mutex_.WaitOne();
					state_ = value;
				}
				finally
				{
					mutex_.ReleaseMutex();
				}
			}
		}
		#endregion

		#region 方法--connect/Disconnect/Logout

		/// <summary>
		/// 根据配置文件连接，成功后返回true，否则false
		/// </summary>
		/// <returns></returns>
		public bool Connect()
		{
			// Address and port come from Options. On success, the first asynchronous header read
			// is issued at once; any exception is traced and reported as false.
			try
			{
				socket_ = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				socket_.Connect(new IPEndPoint(IPAddress.Parse(Options.Instance.ServerAddress), Options.Instance.ServerPort));
				this.BeginReceiveMessage(null);		
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 终止连接，启动连接状态
		/// </summary>
		public void Disconnect(bool fromSend, bool reconnect)
		{
			// With fromSend the socket is only closed and the state set to Disconnecting. The
			// pending receive then fails and calls this again with fromSend false, which does the
			// full teardown once. Calls made while already Disconnected return immediately.
			try
			{
				mutex_.WaitOne();
				if(State == ConnectionState.Disconnected)
					return;
				if(socket_.Connected)
				{
					socket_.Shutdown(SocketShutdown.Both);//TIME_WAIT状态指服务器要在`2MSL'时间后才能进入 CLOSED 状态
					socket_.Close();
				}
				if(fromSend)//唤醒等待连接-> 状态为Disconnectded
				{
					State = ConnectionState.Disconnecting;
					return;
				}
				else
				{
					this.sendMessageQueue.Clear();
					State = ConnectionState.Disconnected;
					// This logout-confirm block acts as a stop marker. The send loop returns on
					// it, the receive loop handles it and ends, and the reply queue gets it so
					// that a pending reply wait on the send thread can return.
					MessageBlock end = new MessageBlock(MessageType.MT_CONFIRM_LOGOUT, Encoding.Default);
					end.Encode();
					registedEvent.Clear();
					sendMessageQueue.Enqueue(end);
					recvMessageQueue.Enqueue(end);
					waiteReplyMessageQueue.Enqueue(end);	
					ThreadPool.QueueUserWorkItem(new WaitCallback(this.NotifyDisconnected));
					if(reconnect)
					{
						// With reconnect, the timer retries the login after the configured
						// timeout, and the state becomes WaiteForConnecting so the timer handles
						// it.
						timer_.Interval = Options.Instance.Timeout;
						timer_.Start();
						State = ConnectionState.WaiteForConnecting;
					}
				}
			}
			finally
			{
				mutex_.ReleaseMutex();
			}
		}
		
		/// <summary>
		/// 开始登录
		/// </summary>
		/// <param name="clientType"></param>
		public void BeginLogin(char clientType)
		{
			// Sets Connecting before connecting, so a timer tick during the attempt takes no
			// action. A failed connect moves to WaiteForConnecting and retries after the
			// configured timeout.
			Trace.Assert(this.State == ConnectionState.Disconnected||
				this.State == ConnectionState.WaiteForConnecting,"当前状态应为ConnectionState.Disconnected 或 this.State == ConnectionState.WaiteForConnecting");

			State = ConnectionState.Connecting;
			if(!Connect())
			{
				State = ConnectionState.WaiteForConnecting;
				timer_.Interval = Options.Instance.Timeout;
				timer_.Enabled = true;
			}

			else
			{
				// Queues are cleared before the worker threads start so that stop markers left by
				// an earlier teardown do not end the new loops. The login request is the first
				// message queued for sending.
				this.sendMessageQueue.Clear();
				this.recvMessageQueue.Clear();
				this.waiteReplyMessageQueue.Clear();
				ThreadPool.QueueUserWorkItem(new WaitCallback(this.SendMessageHandler));
				ThreadPool.QueueUserWorkItem(new WaitCallback(this.ReceiveMessageHandler));
				MessageBlock mb = new MessageBlock(MessageType.MT_REQUEST_LOGIN, Encoding.Default);
				mb.MessageData.Write('C');
				mb.MessageData.Write("test");
				mb.MessageData.Write("test");
				mb.Encode();
				this.EnqueueSendMessage(mb);
			}
		}

		/// <summary>
		/// 阻塞方式等待接受包头或数据包
		/// </summary>
		/// <param name="mb"></param>
		private void BeginReceiveMessage(MessageBlock mb)
		{
			try
			{
				// A null argument starts a fresh message. Otherwise the read resumes where the
				// last one stopped: in the header buffer until the header is complete, then in the
				// body buffer up to the length taken from the header.
				if(mb == null)
					mb = new MessageBlock(Encoding.Default);
					
				/*MessageBlock中有一个MessageHeader头和MessageData数据
				//如果收到的字节流没有超过报头长度，说明现在要收取报头*/
				if(mb.MessageHeader.WritePosition < 32)
					this.socket_.BeginReceive(mb.MessageHeader.HeaderBuffer, 
						mb.MessageHeader.WritePosition, 
						MessageHeader.HeadSize - mb.MessageHeader.WritePosition, 
						SocketFlags.None, new AsyncCallback(ReceiveMessageCallback), mb );
				else	//收取数据包
					this.socket_.BeginReceive(mb.MessageData.DataBuffer, 
						mb.MessageData.WritePosition, 
						mb.MessageData.Length - mb.MessageData.WritePosition, 
						SocketFlags.None, new AsyncCallback(ReceiveMessageCallback), mb );
			}
			catch(Exception e)
			{
				//如果出错，那么发送线程将在写时出错
				Console.WriteLine("BeginReceiveMessage:" + e.Message);
				State = ConnectionState.Disconnected;
			}
		}
		
		private void ReceiveMessageCallback(IAsyncResult ar)
		{
			try
			{
				MessageBlock mb = (MessageBlock)ar.AsyncState;
				// A read of zero bytes means the peer closed the connection, and like any
				// exception it leads to a full teardown with reconnect.
				int bytesRead = this.socket_.EndReceive( ar );
				//没有太大意义，连接出错的已经在发送的时候考虑
				if( bytesRead > 0 )
				{
					if( mb.MessageHeader.WritePosition < MessageHeader.HeadSize ) //报头没接收完整
					{
						mb.MessageHeader.WritePosition += bytesRead;
						if( mb.MessageHeader.WritePosition == MessageHeader.HeadSize )//包头接收完整
						{
							if( !mb.MessageHeader.CheckCRC() )
								throw new Exception("数据校验出错。");
							mb.MessageHeader.Decode();
							// A header with no body is a complete message. Reading continues
							// unless that message is a logout or shutdown-all confirmation, which
							// ends the receive chain.
							if( mb.MessageHeader.Length == 0 )
							{
								recvMessageQueue.Enqueue(mb);
								if(mb.MessageHeader.Type != MessageType.MT_CONFIRM_LOGOUT 
									&& mb.MessageHeader.Type != MessageType.MT_CONFIRM_SHUTDOWN_ALL)
									BeginReceiveMessage(null);
							}
							else
							{
								// The body length comes from the decoded header. For example, for
								// Length 100, a first read of 60 bytes leaves WritePosition 60 and
								// asks for 40 more; a second read of 40 reaches 100, so the body
								// is CRC-checked, decoded and queued.
								mb.MessageData.WritePosition = 0;
								mb.MessageData.Length = mb.MessageHeader.Length;
								BeginReceiveMessage(mb);
							}
						}
						else
						{
							//这里不能传递null，传递这个mb，因为只接收到了消息的一部分
							BeginReceiveMessage(mb);
						}
					}
					else //报头已经接收完整
					{
						mb.MessageData.WritePosition += bytesRead;
						if( mb.MessageData.WritePosition == mb.MessageData.Length ) 
						{
							if( !mb.MessageData.CheckCRC() )
								throw new Exception("数据校验出错。");
							mb.MessageData.Decode();
							recvMessageQueue.Enqueue(mb);
							BeginReceiveMessage(null);								
						}
						else
						{
							//这里不能传递null，传递这个mb，因为只接收到了消息的一部分
							BeginReceiveMessage(mb);
						}
					}
				}
				else
					Disconnect(false, true);
			}
			catch(Exception)
			{
				Disconnect(false, true);
			}
		}
		#endregion

		#region 方法-- SendMessage/EnqueueSendMessage/SendMessageHandler/Logout/Ping/RouteEvent/SubscribeEvent/UnsubscribeEvent
		/// <summary>
		/// 应用程序线程调用,唤醒连接线程
		/// </summary>
		/// <param name="mb"></param>

		private void EnqueueSendMessage(MessageBlock mb)
		{
			// Messages offered while Disconnecting or Disconnected are dropped silently; callers
			// get no indication.
			try
			{
				mutex_.WaitOne();
				if(State == ConnectionState.Disconnecting || State == ConnectionState.Disconnected)
					return;
				sendMessageQueue.Enqueue(mb);
			}
			finally
			{
				mutex_.ReleaseMutex();
			}
		}

		/// <summary>
		/// Runs on a pool thread started by BeginLogin and ends when it takes the logout-confirm
		/// marker.
		/// </summary>
		private void SendMessageHandler(object stateInfo)
		{
			for(;;)
			{
				MessageBlock mb = (MessageBlock)sendMessageQueue.Dequeue();

				if(mb.MessageHeader.Type == MessageType.MT_CONFIRM_LOGOUT)
					return;
				this.SendMessage(mb); //如果出错进入disconnect线程

				try
				{
					// After each request type, the loop waits up to the configured timeout for one
					// reply token before sending more, so at most one request is unanswered at a
					// time. If the wait throws, the session is torn down as a send failure.
					switch(mb.MessageHeader.Type)
					{
						case MessageType.MT_REQUEST_LOGIN:
						case MessageType.MT_REQUEST_LOGOUT:
						case MessageType.MT_REQUEST_SUBSCRIBE_EVENT:
						case MessageType.MT_REQUEST_UNSUBSCRIBE_EVENT:
						case MessageType.MT_REQUEST_ROUTE_EVENT:
						case MessageType.MT_PING:
						//应当在终端消息的时候检查是否等待队列中有元素
							waiteReplyMessageQueue.Dequeue(Options.Instance.Timeout);
							break;
					}
				}
				catch
				{
					Disconnect(true, true);
				}
			}
		}

		/// <summary>
		/// 直接调用Socket.Send方法
		/// </summary>
		/// <param name="mb"></param>
		private void SendMessage(MessageBlock mb)
		{
			// Sends the whole header buffer, then exactly the body length the header declares. Any
			// socket error is handled as a send-side disconnect.
			try
			{
				this.socket_.Send(mb.MessageHeader.HeaderBuffer);
				if(mb.MessageHeader.Length > 0)
					this.socket_.Send(mb.MessageData.DataBuffer, mb.MessageHeader.Length, SocketFlags.None);
			}
			catch(Exception)
			{
				Disconnect(true, true);
			}	
		}

		/// <summary>
		/// Runs on a pool thread started by BeginLogin. Message types not listed in the switch are
		/// taken and ignored.
		/// </summary>
		private void ReceiveMessageHandler(object stateInfo)
		{
			// This one block is the token handed to the send thread for every reply; only its
			// presence matters, not its contents.
			MessageBlock confirmCommandMessageBlock = new MessageBlock(MessageType.MT_UNKNOWN, Encoding.Default);
			for(;;)
			{
				MessageBlock mb = (MessageBlock)recvMessageQueue.Dequeue();
				switch(mb.MessageHeader.Type)
				{ 
					//以下这些消息让应答队列放行一条
					case MessageType.MT_CONFIRM_ROUTE_EVENT:
					case MessageType.MT_REFUSE_ROUTE_EVENT:
						waiteReplyMessageQueue.Enqueue(confirmCommandMessageBlock); //归还令牌
						break;

					case MessageType.MT_REQUEST_ROUTE_EVENT: 
						ProcessReceivedMessage(mb);
						break;

					// Sets Connected before notifying subscribers, so the RegistMeow calls they
					// make sees Connected and subscribes their ids.
					case MessageType.MT_CONFIRM_LOGIN:
						State = ConnectionState.Connected;
						waiteReplyMessageQueue.Enqueue(confirmCommandMessageBlock);
						ThreadPool.QueueUserWorkItem(new WaitCallback(this.NotifyConnected));
						break;
					
					case MessageType.MT_REFUSE_LOGIN:
						waiteReplyMessageQueue.Enqueue(confirmCommandMessageBlock);
						// Closes the socket; the failing receive does the full teardown once.
						Disconnect(true,true);
						return;	//结束线程
					
					case MessageType.MT_CONFIRM_SUBSCRIBE_EVENT:
					case MessageType.MT_REFUSE_SUBSCRIBE_EVENT:
						waiteReplyMessageQueue.Enqueue(confirmCommandMessageBlock);
						break;
					
					case MessageType.MT_CONFIRM_UNSUBSCRIBE_EVENT:
					case MessageType.MT_NOT_SUBSCRIBED:
						waiteReplyMessageQueue.Enqueue(confirmCommandMessageBlock);
						break;
					
					case MessageType.MT_PONG:
						waiteReplyMessageQueue.Enqueue(confirmCommandMessageBlock);
						break;
					
					case MessageType.MT_CONFIRM_SHUTDOWN_ALL:
						waiteReplyMessageQueue.Enqueue(confirmCommandMessageBlock);
						Disconnect(false,true);
						return;	//结束线程
					
					// Tears down without reconnect; the timer stays idle until a subscriber
					// registers again.
					case MessageType.MT_CONFIRM_LOGOUT:
						waiteReplyMessageQueue.Enqueue(confirmCommandMessageBlock);
						Disconnect(false,false);	//转入等待连接状态
						return;	//结束线程

				}
			}
		}

		/// <summary>
		/// Logout, Ping, SubscribeEvent and UnsubscribeEvent only encode a block and queue it. The
		/// server's answer arrives later on the receive thread.
		/// </summary>
		public void Logout()
		{
			MessageBlock mb = new MessageBlock(MessageType.MT_REQUEST_LOGOUT, System.Text.Encoding.Default);
			mb.Encode();
			EnqueueSendMessage(mb);
		}

		public void Ping()
		{
			MessageBlock mb = new MessageBlock(MessageType.MT_PING, Encoding.Default);
			mb.Encode();
			EnqueueSendMessage(mb);
		}
		
		/// <summary>
		/// Throws if the sender is not registered. Otherwise it queues the event as a route
		/// request.
		/// </summary>
		public void RouteEvent(Meow meow, int eventId, string msg, DataSet ds)
		{
			try
			{
				this.meowstLock_.WaitOne();
				if(!meows_.Contains(meow))
					throw new Exception("meow 不再集合中");
			}
			finally
			{
				meowstLock_.ReleaseMutex();
			}
			MessageBlock mb = new MessageBlock(MessageType.MT_REQUEST_ROUTE_EVENT, Encoding.Default);
			mb.MessageData.WriteRouteEventMessage(eventId, msg, ds);
			mb.Encode();
			EnqueueSendMessage(mb);
		}

		public void SubscribeEvent(int eventId)
		{
			MessageBlock mb = new MessageBlock(MessageType.MT_REQUEST_SUBSCRIBE_EVENT, Encoding.Default);
			// The payload is a count of ids followed by the ids; a count of 1 means one id per
			// request.
			mb.MessageData.Write((int)1);
			mb.MessageData.Write(eventId);
			mb.Encode();
			EnqueueSendMessage(mb);
		}

		public void UnsubscribeEvent(int eventId)
		{
			MessageBlock mb = new MessageBlock(MessageType.MT_REQUEST_UNSUBSCRIBE_EVENT, Encoding.Default);
			mb.MessageData.Write((int)1);
			mb.MessageData.Write(eventId);
			mb.Encode();
			EnqueueSendMessage(mb);
		}

		#endregion

		#region 向meow发送的消息

		private void NotifyConnected(object arg)
		{
			// Copies the collection under the lock and calls the subscribers after releasing it.
			// Each callback enters RegistMeow, which takes mutex_ and then meowstLock_; calling
			// while holding meowstLock_ would take the two locks in the opposite order.
			ArrayList snapshot = new ArrayList();
			try
			{
				meowstLock_.WaitOne();
				foreach(Meow meow in this.meows_)
					snapshot.Add(meow);
			}
			finally
			{
				this.meowstLock_.ReleaseMutex();
			}
			foreach(Meow meow in snapshot)
				meow.OnDispatcherConnected();
		}

		private void NotifyDisconnected(object arg)
		{
			try
			{
				meowstLock_.WaitOne();
				foreach(Meow meow in this.meows_)
					meow.OnDispatcherDisconnected();				
			}
			finally
			{
				this.meowstLock_.ReleaseMutex();
			}
		}
		private void NotifyReceivedEvent(object arg)
		{
			// Disposes the received block after decoding. One EventInfo instance is shared by
			// every subscriber that lists the decoded id; none is called if no subscriber lists
			// it.
			using(MessageBlock mb = (MessageBlock)arg)
			{
				DataSet ds = null;
				string msg = String.Empty;
				DateTime dt = DateTime.Now;
				int id = mb.MessageData.ReadRouteEventMessage(out msg, out ds);
				EventInfo eventInfoObject = new EventInfo(id, msg, ds);
				try
				{
					meowstLock_.WaitOne();
					ArrayList meows =  meows_.GetMeowsByEventId(id);
					foreach(Meow m in meows)
						m.OnDispatcherReceivedRegistedEvent(eventInfoObject);
				}
				finally
				{
					meowstLock_.ReleaseMutex();
				}
			}
		}

		private void ProcessReceivedMessage(MessageBlock mb)
		{
			ThreadPool.QueueUserWorkItem(new WaitCallback(this.NotifyReceivedEvent), mb);
		}

		#endregion

		#region 订阅
		/// <summary>
		/// Ids currently subscribed on the server. A full teardown clears it, so the RegistMeow
		/// calls after the next login subscribe every id again.
		/// </summary>
		ArrayList registedEvent;
		#endregion

		#region Ping
		System.Timers.Timer pulseTimer;
		/// <summary>
		/// Raised every pulse interval, because System.Timers.Timer repeats by default.
		/// </summary>
		private void pulseTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			Ping();
		}
		#endregion

	}


}
