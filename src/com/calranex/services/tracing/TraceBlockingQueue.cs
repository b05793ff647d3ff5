/*
 * Provides a bounded, circular FIFO of objects. Producer threads fill it with put, and consumer
 * threads drain it one item at a time with take or all at once with takeAll, each optionally with
 * a timeout in milliseconds. Every public blocking method holds the queue's own monitor, waits on
 * it while the queue is full or empty, and calls PulseAll after changing the contents so the other
 * side re-checks its condition. The private insert, extract and extractAll methods then move the
 * head and tail indices under a second lock, indexMutex_, which is always taken after the queue
 * monitor. When statistics are enabled, takes accumulate timing, and the queue tracks its deepest
 * fill since the last reset.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace com.calranex.services.tracing
{
	public sealed class TraceBlockingQueue : global::java.lang.Object
	{
		/// <summary>
		/// Ring buffer one slot larger than the capacity given to the constructor, and the queue
		/// counts as full when length_ reaches Length - 1. With the default 1024 the array has 1025
		/// slots and holds at most 1024 items.
		/// </summary>
		private object[] elementData_;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int capacityIncrement_;

		/// <summary>
		/// Index of the oldest item, advanced by extract and extractAll; like last_ it wraps modulo
		/// the array length through next.
		/// </summary>
		private int first_;

		/// <summary>
		/// Index of the slot the next insert writes to.
		/// </summary>
		private int last_;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private object indexMutex_;

		/// <summary>
		/// Number of items currently stored; isEmpty and isFull are derived from it rather than
		/// from comparing first_ and last_.
		/// </summary>
		private int length_;

		/// <summary>
		/// Highest length_ seen since construction or the last resetStatistics; insert updates it
		/// whether or not statistics are enabled.
		/// </summary>
		private int maxLength_;

		private int takeCount_;

		/// <summary>
		/// Recomputed only on every 100th counted take as totalTakeTime_ / takeCount_, so between
		/// those points it still reports the previous figure.
		/// </summary>
		private long averageTakeTime_;

		private long totalTakeTime_;

		/// <summary>
		/// True while a thread is parked in Monitor.Wait inside takeAll or the untimed take; each
		/// wait clears it again in a finally block.
		/// </summary>
		private bool waitingForTake_;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static long timerOverhead_;

		/// <summary>
		/// Gates the timing work in the timed take and takeAll; changed through
		/// setCollectStatistics.
		/// </summary>
		private bool collectStatistics_;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			30,
			107
		})]
		public TraceBlockingQueue() : this(1024)
		{
		}

		/// <summary>
		/// Blocks until a slot is free, then appends the element at the tail and wakes all waiters
		/// so blocked takers see the new item. A .NET thread interrupt during the wait is rethrown
		/// as java.lang.InterruptedException, and in that case the element is not queued.
		/// </summary>
		[Throws(new string[]
		{
			"java.lang.InterruptedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			90,
			99,
			235,
			71,
			105
		})]
		public void put(object element)
		{
			global::System.Threading.Monitor.Enter(this);
			try
			{
				// This is a loop, not a single test, because PulseAll wakes every waiter and
				// another producer may fill the last slot before this thread reacquires the
				// monitor.
				while (this.isFull())
				{
					try
					{
						global::System.Threading.Monitor.Wait(this);
						continue;
					}
					catch (global::System.Threading.ThreadInterruptedException)
					{
						throw new global::java.lang.InterruptedException();
					}
				}
				this.insert(element);
				global::System.Threading.Monitor.PulseAll(this);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Waits for at least one item, then removes and returns every queued item in FIFO order.
		/// It waits forever when msecs is zero or negative, otherwise for roughly msecs
		/// milliseconds. It returns null if the time runs out with the queue still empty.
		/// </summary>
		[Throws(new string[]
		{
			"java.lang.InterruptedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			6,
			103,
			139,
			98,
			98,
			134,
			173,
			104,
			100,
			100,
			98,
			byte.MaxValue,
			20,
			91,
			107,
			103,
			119,
			110,
			125,
			byte.MaxValue,
			1,
			35,
			99,
			112,
			159,
			33,
			104,
			106,
			103,
			100,
			100,
			130,
			byte.MaxValue,
			37,
			77,
			107,
			103,
			119,
			110,
			125,
			byte.MaxValue,
			1,
			48,
			109,
			191,
			43,
			98,
			103,
			107,
			223,
			8,
			109,
			103,
			119,
			110,
			125,
			154
		})]
		public object[] takeAll(long msecs)
		{
			global::System.Threading.Monitor.Enter(this);
			object[] result;
			try
			{
				// The start time is read only when statistics are on, so the clock is not touched
				// otherwise.
				long start = this.collectStatistics_ ? global::java.lang.System.currentTimeMillis() : 0L;
				if (msecs <= 0L)
				{
					while (this.isEmpty())
					{
						this.waitingForTake_ = true;
						try
						{
							global::System.Threading.Monitor.Wait(this);
						}
						catch (global::System.Threading.ThreadInterruptedException)
						{
							throw new global::java.lang.InterruptedException();
						}
						finally
						{
							this.waitingForTake_ = false;
						}
					}
				}
				else
				{
					long lastTime = global::java.lang.System.currentTimeMillis();
					long remaining = msecs;
					// Each wake-up subtracts the real elapsed time, because Wait can return early
					// on any PulseAll. Example: with msecs 500, a pulse after 200 ms leaves
					// remaining at 300, and the next Wait is bounded by 300 ms.
					while (this.isEmpty() && remaining > 0L)
					{
						try
						{
							this.waitingForTake_ = true;
							global::System.Threading.Monitor.Wait(this, (int)remaining);
							long now = global::java.lang.System.currentTimeMillis();
							remaining -= now - lastTime;
							lastTime = now;
						}
						catch (global::System.Threading.ThreadInterruptedException)
						{
							throw new global::java.lang.InterruptedException();
						}
						finally
						{
							this.waitingForTake_ = false;
						}
					}
				}
				// Wakes producers blocked in put, since the drain that follows frees space; it
				// runs even when the wait ended with the queue empty.
				global::System.Threading.Monitor.PulseAll(this);
				if (this.isEmpty())
				{
					result = null;
				}
				else
				{
					result = this.extractAll();
					if (this.collectStatistics_)
					{
						this.takeCount_++;
						this.totalTakeTime_ += global::java.lang.System.currentTimeMillis() - start;
						// Example: on the 100th counted take with totalTakeTime_ at 2500 ms, the
						// average becomes 25 ms; takes 101 to 199 leave it unchanged.
						if (this.takeCount_ % 100 == 0)
						{
							this.averageTakeTime_ = this.totalTakeTime_ / this.takeCount_;
						}
					}
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
			return result;
		}

		/// <summary>
		/// Follows the same waiting rules as the timed takeAll but removes only the head item,
		/// returning null on a timeout with nothing queued. Unlike the other take methods, it never
		/// sets waitingForTake_.
		/// </summary>
		[Throws(new string[]
		{
			"java.lang.InterruptedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			157,
			103,
			139,
			98,
			102,
			173,
			103,
			99,
			98,
			byte.MaxValue,
			19,
			88,
			107,
			103,
			119,
			127,
			16,
			byte.MaxValue,
			1,
			39,
			99,
			112,
			159,
			33,
			103,
			105,
			103,
			104,
			byte.MaxValue,
			36,
			77,
			107,
			103,
			119,
			127,
			16,
			byte.MaxValue,
			1,
			49,
			109,
			191,
			43,
			98,
			103,
			107,
			223,
			8,
			109,
			103,
			119,
			127,
			16,
			154
		})]
		public object take(long msecs)
		{
			global::System.Threading.Monitor.Enter(this);
			object result;
			try
			{
				long start = this.collectStatistics_ ? global::java.lang.System.currentTimeMillis() : 0L;
				if (msecs <= 0L)
				{
					while (this.isEmpty())
					{
						try
						{
							global::System.Threading.Monitor.Wait(this);
						}
						catch (global::System.Threading.ThreadInterruptedException)
						{
							throw new global::java.lang.InterruptedException();
						}
					}
				}
				else
				{
					long lastTime = global::java.lang.System.currentTimeMillis();
					long remaining = msecs;
					while (this.isEmpty() && remaining > 0L)
					{
						try
						{
							global::System.Threading.Monitor.Wait(this, (int)remaining);
							long now = global::java.lang.System.currentTimeMillis();
							remaining -= now - lastTime;
							lastTime = now;
						}
						catch (global::System.Threading.ThreadInterruptedException)
						{
							throw new global::java.lang.InterruptedException();
						}
					}
				}
				if (this.isEmpty())
				{
					result = null;
				}
				else
				{
					result = this.extract();
					// Pulsed only when an item was actually removed, which frees a slot for
					// producers.
					global::System.Threading.Monitor.PulseAll(this);
					if (this.collectStatistics_)
					{
						this.takeCount_++;
						this.totalTakeTime_ += global::java.lang.System.currentTimeMillis() - start;
						if (this.takeCount_ % 100 == 0)
						{
							this.averageTakeTime_ = this.totalTakeTime_ / this.takeCount_;
						}
					}
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
			return result;
		}

		/// <summary>
		/// Blocks with no time limit until the queue is non-empty, then drains it. It returns an
		/// array rather than null, but can throw InterruptedException while waiting.
		/// </summary>
		[Throws(new string[]
		{
			"java.lang.InterruptedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			207,
			103,
			139,
			98,
			98,
			134,
			173,
			159,
			33,
			104,
			100,
			103,
			100,
			98,
			byte.MaxValue,
			37,
			82,
			107,
			103,
			119,
			110,
			125,
			byte.MaxValue,
			1,
			47,
			139,
			127,
			31,
			194,
			103,
			107,
			191,
			8,
			109,
			103,
			119,
			110,
			125,
			154
		})]
		public object[] takeAll()
		{
			global::System.Threading.Monitor.Enter(this);
			object[] result;
			try
			{
				while (this.isEmpty())
				{
					try
					{
						this.waitingForTake_ = true;
						global::System.Threading.Monitor.Wait(this);
					}
					catch (global::System.Threading.ThreadInterruptedException)
					{
						throw new global::java.lang.InterruptedException();
					}
					finally
					{
						this.waitingForTake_ = false;
					}
				}
				result = this.extractAll();
				global::System.Threading.Monitor.PulseAll(this);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
			return result;
		}

		/// <summary>
		/// Untimed single take without statistics; returns the head item once one exists.
		/// </summary>
		[Throws(new string[]
		{
			"java.lang.InterruptedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			107,
			103,
			139,
			98,
			134,
			173,
			159,
			31,
			104,
			100,
			103,
			98,
			byte.MaxValue,
			37,
			81,
			107,
			103,
			119,
			127,
			16,
			byte.MaxValue,
			1,
			49,
			139,
			127,
			31,
			162,
			103,
			107,
			191,
			8,
			109,
			103,
			119,
			127,
			16,
			154
		})]
		public object take()
		{
			global::System.Threading.Monitor.Enter(this);
			object result;
			try
			{
				while (this.isEmpty())
				{
					try
					{
						this.waitingForTake_ = true;
						global::System.Threading.Monitor.Wait(this);
					}
					catch (global::System.Threading.ThreadInterruptedException)
					{
						throw new global::java.lang.InterruptedException();
					}
					finally
					{
						this.waitingForTake_ = false;
					}
				}
				result = this.extract();
				global::System.Threading.Monitor.PulseAll(this);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getMaxLength()
		{
			return this.maxLength_;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void resetStatistics()
		{
			global::System.Threading.Monitor.Enter(this);
			try
			{
				// Restarting the high-water mark from the current depth rather than zero keeps it
				// accurate while items are still queued.
				this.maxLength_ = this.length_;
				this.takeCount_ = 0;
				this.averageTakeTime_ = 0L;
				this.totalTakeTime_ = 0L;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(428)]
		public object[] peekAll()
		{
			return this.extractAll();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			37,
			232,
			6,
			231,
			69,
			199,
			203,
			199,
			199,
			199,
			200,
			200,
			231,
			72,
			231,
			82,
			110,
			103
		})]
		public TraceBlockingQueue(int initialCapacity, int capacityIncrement)
		{
			// The extra slot makes the usable capacity equal to initialCapacity; see isFull.
			this.elementData_ = new object[initialCapacity + 1];
			this.capacityIncrement_ = capacityIncrement;
			this.indexMutex_ = new object();
			this.first_ = 0;
			this.last_ = 0;
			this.length_ = 0;
			this.maxLength_ = 0;
			this.takeCount_ = 0;
			this.averageTakeTime_ = 0L;
			this.totalTakeTime_ = 0L;
			this.waitingForTake_ = false;
			this.collectStatistics_ = false;
		}

		[LineNumberTable(93)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isFull()
		{
			// Full at Length - 1 items. Example: initialCapacity 4 gives a 5-slot array that
			// reports full at 4 items.
			return this.length_ == -1 + this.elementData_.Length;
		}

		[LineNumberTable(101)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int next(int index)
		{
			// Wraps to zero past the last slot. Example: with 5 slots, next(4) is 0.
			return (index + 1) % this.elementData_.Length;
		}

		[LineNumberTable(new byte[]
		{
			59,
			205,
			107,
			106,
			119,
			233,
			69,
			238,
			69,
			251,
			70,
			112,
			117,
			104,
			145,
			103,
			103,
			140,
			110,
			114,
			127,
			1,
			236,
			71,
			104,
			139,
			111
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void insert(object element)
		{
			// Called only from put, which already holds the queue monitor. No capacity check is
			// made here, so the caller must have tested isFull first.
			global::System.Threading.Monitor.Enter(this.indexMutex_);
			try
			{
				this.elementData_[this.last_] = element;
				this.last_ = this.next(this.last_);
				this.length_++;
				if (this.length_ > this.maxLength_)
				{
					this.maxLength_ = this.length_;
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this.indexMutex_);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			111,
			98,
			109,
			104,
			110,
			110,
			114,
			142,
			111
		})]
		private object extract()
		{
			object result;
			// Re-entering the monitor is harmless because callers already own it, and it keeps the
			// this-then-indexMutex_ lock order. There is no empty check, so callers must ensure
			// length_ is above zero.
			lock (this)
			{
				lock (this.indexMutex_)
				{
					result = this.elementData_[this.first_];
					this.first_ = this.next(this.first_);
					this.length_--;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			124,
			98,
			109,
			107,
			108,
			103,
			107,
			107,
			9,
			206,
			103,
			103,
			135,
			111
		})]
		private object[] extractAll()
		{
			object[] result;
			lock (this)
			{
				lock (this.indexMutex_)
				{
					// Copies length_ items starting at first_ and follows the wrap, so the array
					// is in arrival order. Example: with 5 slots, first_ 3 and length_ 3, it
					// copies slots 3, 4 and 0.
					object[] array = new object[this.length_];
					for (int i = 0; i < array.Length; i++)
					{
						array[i] = this.elementData_[this.first_];
						this.first_ = this.next(this.first_);
					}
					// Resetting both indices to zero is consistent because length_ drops to zero
					// as well.
					this.first_ = 0;
					this.last_ = 0;
					this.length_ = 0;
					result = array;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isEmpty()
		{
			return this.length_ == 0;
		}

		[LineNumberTable(new byte[]
		{
			34,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TraceBlockingQueue(int initialCapacity) : this(initialCapacity, 0)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long getAverageTakeMillis()
		{
			return this.averageTakeTime_;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long getTotalTakeMillis()
		{
			return this.totalTakeTime_;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(432)]
		public object peek()
		{
			// Returns the head without removing it, or null when the queue is empty.
			lock (this)
			{
				if (this.isEmpty())
				{
					return null;
				}
				return this.elementData_[this.first_];
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			33,
			66,
			105,
			102,
			135
		})]
		public void setCollectStatistics(bool enabled)
		{
			// Enabling clears the counters and restarts the high-water mark; disabling leaves the
			// last figures readable.
			this.collectStatistics_ = enabled;
			if (enabled)
			{
				this.resetStatistics();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int size()
		{
			return this.length_;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			23,
			102,
			102,
			103,
			111
		})]
		static TraceBlockingQueue()
		{
			// Twice the gap between two back-to-back clock reads, clamped at zero in case the
			// clock steps backwards between them.
			long first = global::java.lang.System.currentTimeMillis();
			long second = global::java.lang.System.currentTimeMillis();
			long overhead = (second - first) * 2L;
			TraceBlockingQueue.timerOverhead_ = ((overhead >= 0L) ? overhead : 0L);
		}
	}
}
