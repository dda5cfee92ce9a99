/*
 * A bounded producer-consumer queue guarded by a single monitor on the inner Queue. Producers wait
 * while it holds capacity items, and consumers wait while it is empty, optionally with a timeout.
 */
using System.Collections;
using System.Threading;

namespace EN
{
	/// <summary>
	/// Thread-safe bounded blocking queue: Enqueue waits while full, Dequeue waits while empty.
	/// </summary>
	public class SyncQueue
	{
		private readonly Queue queue_ = new Queue();
		private readonly int capacity_;

		public SyncQueue(int capacity)
		{
			capacity_ = capacity;
		}

		public int Count
		{
			get { lock(queue_) return queue_.Count; }
		}

		public void Enqueue(object item)
		{
			lock(queue_)
			{
				while(queue_.Count >= capacity_)
					Monitor.Wait(queue_);
				queue_.Enqueue(item);
				// Uses PulseAll rather than Pulse because producers and consumers wait on the same
				// monitor, and a single pulse could wake only another waiter of the wrong kind.
				Monitor.PulseAll(queue_);
			}
		}

		public object Dequeue()
		{
			return Dequeue(Timeout.Infinite);
		}

		/// <summary>
		/// Throws QueueTimeoutException when nothing arrives within millisecondsTimeout.
		/// </summary>
		public object Dequeue(int millisecondsTimeout)
		{
			lock(queue_)
			{
				int start = System.Environment.TickCount;
				while(queue_.Count == 0)
				{
					int left = millisecondsTimeout;
					if(millisecondsTimeout != Timeout.Infinite)
					{
						// Example: with a timeout of 500, waking at 300 ms to find the queue empty
						// again leaves 200 for the next wait.
						left = millisecondsTimeout - (System.Environment.TickCount - start);
						if(left <= 0)
							throw new QueueTimeoutException();
					}
					Monitor.Wait(queue_, left);
				}
				object item = queue_.Dequeue();
				Monitor.PulseAll(queue_);
				return item;
			}
		}

		public void Clear()
		{
			lock(queue_)
			{
				queue_.Clear();
				Monitor.PulseAll(queue_);
			}
		}
	}
}
