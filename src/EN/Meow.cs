/*
 * Represents one subscriber on the message bus. It keeps a list of event ids, registers itself
 * with a shared MeowDispatcher when opened, and re-raises the dispatcher's open, close, connection
 * and event-arrival callbacks as its own events. The dispatcher calls the public On* methods from
 * its worker threads, and each method marshals the event through SynchronizeObject, so
 * SynchronizeObject must be set before any such callback arrives. A Mutex guards the dispatcher
 * reference and edits to the subscription list. MeowCollection holds registered subscribers
 * without duplicates and picks out those that listen for a given id.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;

namespace EN
{
	/// <summary>
	/// MeowForm 组件，用来实现消息总线的消息订阅和接收
	/// </summary>
	public class Meow : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components = null;
		private System.EventHandler afterOpened_;
		private System.EventHandler afterClosed_;
		private System.EventHandler afterConnected_;
		private System.EventHandler afterDisconnected_;
		/// <summary>
		/// Handlers receive the id, message and DataSet unpacked from an EventInfo by
		/// OnDispatcherReceivedRegistedEvent.
		/// </summary>
		private MeowReceivedEventDelegate eventReceived_;
		/// <summary>
		/// Stays null until Open assigns the shared instance or a caller sets Dispatcher; SendEvent
		/// and SubscribeEvent skip the dispatcher while it is null.
		/// </summary>
		private MeowDispatcher dispatcher_;
		private int[] eventId_;
		/// <summary>
		/// Every On* callback dereferences this without a null check, so it must be assigned before
		/// the dispatcher can call back.
		/// </summary>
		private ISynchronizeInvoke synchronizeObject_;
		/// <summary>
		/// A Mutex can be re-entered by the thread that owns it, so methods holding lock_ can still
		/// read the Dispatcher property, which takes lock_ again. Each WaitOne is paired with a
		/// ReleaseMutex in a finally block.
		/// </summary>
		private System.Threading.Mutex lock_;

		public Meow(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			Initialize();
		}

		public Meow()
		{
			InitializeComponent();
			Initialize();
		}

		/// <summary>
		/// Disposing unregisters this instance from its dispatcher through Close before the child
		/// container is released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				Close();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region 属性事件
		/// <summary>
		/// 打开EN窗体服务成功后执行
		/// </summary>
		public event System.EventHandler AfterOpened
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { afterOpened_ += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { afterOpened_ -= value;}
		}

		/// <summary>
		/// 关闭窗体EN服务成功后执行
		/// </summary>
		public event System.EventHandler AfterClosed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { afterClosed_ += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { afterClosed_ -= value;}
		}

		/// <summary>
		/// 连接消息路由服务器成功后执行
		/// </summary>
		public event System.EventHandler AfterConnected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { afterConnected_ += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { afterConnected_ -= value;}
		}

		/// <summary>
		/// 断开与消息路由服务器的连接后执行
		/// </summary>
		public event System.EventHandler AfterDisconnected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { afterDisconnected_ += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { afterDisconnected_ -= value;}
		}

		/// <summary>
		/// 当窗体收到订阅通知后发生
		/// </summary>
		public event MeowReceivedEventDelegate AfterEventReceived
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { eventReceived_ += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { eventReceived_ -= value;}
		}
		#endregion

		/// <summary>
		/// Both constructors call this. Every locked member assumes lock_ exists, so an instance
		/// that skipped it would fail on first use.
		/// </summary>
		public void Initialize()
		{
			lock_ = new Mutex();
		}

		public ConnectionState State
		{
			set
			{

			}
		}
	
		[
		Category("EN 属性"),
		Description("当前窗体需要响应的通知消息ID的集合。"),
		Editor(typeof(System.ComponentModel.Design.ArrayEditor),
		typeof(System.Drawing.Design.UITypeEditor))
		]
		public int[] EventId
		{
			get
			{
				// Lazily replaces null with an empty array, so ContainEventId, RegistMeow and
				// SubscribeEvent never see null; setting null just resets it to empty on the next
				// read.
				if(eventId_ == null)
					eventId_ = new int[0];
				return eventId_;
			}

			set
			{
				eventId_ = value;
			}
		}

		public MeowDispatcher Dispatcher
		{
			get
			{
				try
				{
					lock_.WaitOne();
					return dispatcher_;
				}
				finally
				{
					lock_.ReleaseMutex();
				}
			}

			set
			{
				try
				{
					lock_.WaitOne();
					dispatcher_ = value;
				}
				finally
				{
					lock_.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// The dispatcher calls this after the server confirms login. Re-registering makes the
		/// dispatcher subscribe to every id in EventId that it has not yet subscribed, which
		/// restores subscriptions after a reconnect. AfterConnected is raised only after the lock
		/// is released.
		/// </summary>
		public void OnDispatcherConnected()
		{
			try
			{
				lock_.WaitOne();
				Trace.Assert(Dispatcher != null, "dispatcher__OnConnected:this.Dispatcher不应为空");	
				Dispatcher.RegistMeow(this);
			}
			finally
			{
				lock_.ReleaseMutex();
			}
			if(afterConnected_ != null)
			{
				// BeginInvoke queues the handler without blocking the dispatcher's thread when
				// marshalling is needed; otherwise the handler runs synchronously through Invoke.
				if( synchronizeObject_.InvokeRequired )
					synchronizeObject_.BeginInvoke( new System.EventHandler(OnConnected), new object[] { this ,null } ) ;
				else
					synchronizeObject_.Invoke(new EventHandler(OnConnected), new object[]{this, null});
			}

		}

		public void OnDispatcherDisconnected()
		{
			if(afterDisconnected_ != null)
			{
				if( synchronizeObject_.InvokeRequired )
					synchronizeObject_.BeginInvoke( new System.EventHandler(OnDisconnected), new object[] { this ,null } ) ;
				else
					synchronizeObject_.Invoke(new EventHandler(OnDisconnected), new object[]{this, null});
			}
		}

		public void OnMeowOpened()
		{
			if(afterOpened_ != null)
				if( synchronizeObject_.InvokeRequired )
					synchronizeObject_.BeginInvoke( new System.EventHandler(afterOpened_), new object[] { this ,null } ) ;
				else
					synchronizeObject_.Invoke(new System.EventHandler(afterOpened_), new object[]{this, null});
		}
		
		public void OnMeowClosed()
		{
			if(afterClosed_ != null)
				if( synchronizeObject_.InvokeRequired )
					synchronizeObject_.BeginInvoke( new System.EventHandler(OnClosed), new object[] { this ,null } ) ;
				else
					synchronizeObject_.Invoke(new EventHandler(OnClosed), new object[]{this, null});
		}

		/// <summary>
		/// The EventInfo fields are passed in the order of MeowReceivedEventDelegate's parameters:
		/// event id, message, then DataSet.
		/// </summary>
		public void OnDispatcherReceivedRegistedEvent(EventInfo eventInfo)
		{
			Console.WriteLine(String.Format("{0}:{1}", eventInfo.EventId, DateTime.Now));
			if(eventReceived_ != null)
				if( synchronizeObject_.InvokeRequired )
					synchronizeObject_.BeginInvoke( new MeowReceivedEventDelegate(OnReceivedEvent),
						new object[] { eventInfo.EventId, eventInfo.Message, eventInfo.Data } ) ;
				else
					synchronizeObject_.Invoke(new MeowReceivedEventDelegate(OnReceivedEvent), 
						new object[] { eventInfo.EventId, eventInfo.Message, eventInfo.Data } );
		}

		private void OnReceivedEvent(int eventId,string message,DataSet ds)
		{
			eventReceived_(eventId,message,ds);
		}

		private void OnOpened(System.Object sender, System.EventArgs e)
		{
			afterOpened_(sender, e);
		}

		private void OnClosed(System.Object sender, System.EventArgs e)
		{
			afterClosed_(sender, e);
		}

		private void OnConnected(System.Object sender, System.EventArgs e)
		{
			afterConnected_(sender, e);
		}

		private void OnDisconnected(System.Object sender, System.EventArgs e)
		{
			afterDisconnected_(sender, e);
		}

		/// <summary>
		/// Uses the shared dispatcher when none was assigned. The dispatcher raises AfterOpened
		/// only on the first successful registration, and it returns true in every case.
		/// </summary>
		public bool Open()
		{
			try
			{
				lock_.WaitOne();
				if(Dispatcher == null)
					Dispatcher = MeowDispatcher.Instance;
				return Dispatcher.RegistMeow(this);
			}
			finally
			{
				lock_.ReleaseMutex();
			}
		}

		/// <summary>
		/// The dispatcher raises AfterClosed only if this instance was still in its collection, so
		/// later unregistration calls do nothing visible.
		/// </summary>
		public void Close()
		{
			if(Dispatcher != null)
				Dispatcher.UnregistMeow(this);
			try
			{
				lock_.WaitOne();
				if(Dispatcher != null)
					Dispatcher.UnregistMeow(this);
			}
			finally
			{
				lock_.ReleaseMutex();
			}
		}

		/// <summary>
		/// Returns false for an empty list, so a new instance with no ids receives no routed
		/// events.
		/// </summary>
		public bool ContainEventId(int eventId)
		{
			foreach(int id in EventId)
				if(id == eventId)
					return true;
			return false;
		}

		/// <summary>
		/// 发送事件消息到总线
		/// </summary>
		/// <param name="eventId">消息ID</param>
		/// <param name="msg">事件消息</param>
		/// <param name="ds">事件数据</param>
		public void SendEvent(int eventId, string msg, DataSet ds)
		{
			// Does nothing while no dispatcher is assigned. The dispatcher throws if this instance
			// is not registered, and it drops the event while disconnected.
			try
			{
				lock_.WaitOne();
				if(Dispatcher != null)
					Dispatcher.RouteEvent(this,eventId,msg,ds);
			}
			finally
			{
				lock_.ReleaseMutex();
			}
		}

		public ISynchronizeInvoke SynchronizeObject
		{
			get
			{
				return synchronizeObject_;
			}

			set
			{
				synchronizeObject_ = value;
			}
		}

		/// <summary>
		/// Copies the list into an array one slot longer. For example, with {3, 7}, subscribing 9
		/// gives {3, 7, 9}. Subscribing 7 throws before the copy replaces eventId_, so the list
		/// stays {3, 7}. Reading EventId first guarantees eventId_ is not null when the loop reads
		/// it.
		/// </summary>
		public void SubscribeEvent(int eventId)
		{
			try
			{
				lock_.WaitOne();
				int[] newEvent = new int[EventId.Length + 1];
				for(int i = 0; i < eventId_.Length; ++i)
				{
					if(eventId_[i] == eventId)
						throw new Exception(String.Format("事件号{0}已经注册。", eventId));
					newEvent[i] = eventId_[i];
				}
				newEvent[eventId_.Length] = eventId;
				eventId_ = newEvent;
				// Re-registering an instance the dispatcher already holds does not raise
				// AfterOpened again. It only subscribes the new id if the dispatcher is connected.
				if(Dispatcher != null)
					Dispatcher.RegistMeow(this);
			}
			finally
			{
				lock_.ReleaseMutex();
			}

		}
	}

	/// <summary>
	/// EN窗体集合类。
	/// </summary>
	public class MeowCollection : System.Collections.ArrayList
	{
		public MeowCollection()
		{

		}
	
		/// <summary>
		/// Contains compares with Equals, so a second Add of the same instance returns false and
		/// leaves the list unchanged.
		/// </summary>
		public bool Add(Meow meow)
		{
			if(!this.Contains(meow))
			{
				base.Add (meow);
				return true;
			}
			else
				return false;
		}

		public bool Remove(Meow meow)
		{
			if(this.Contains(meow))
			{
				base.Remove(meow);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 返回包含指定事件id的Meow窗体的数组
		/// </summary>
		/// <param name="eventId"></param>
		/// <returns></returns>
		public System.Collections.ArrayList GetMeowsByEventId(int eventId)
		{
			// Builds a new list on each call; the result is empty when no subscriber lists the id.
			ArrayList arr = new System.Collections.ArrayList();
			foreach(Meow m in this)
			{
				if(m.ContainEventId(eventId))
					arr.Add(m);
			}
			return arr;
		}
	}

}
