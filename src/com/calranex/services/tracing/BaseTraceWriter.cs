/*
 * Filters trace lines by severity and numbers them before handing them to a subclass that writes
 * them. The enabled severities are kept as a bit mask, bit n standing for level n, so levels 0 to
 * 31 can be held. println tests the bit, and only lines that pass take the next message number, so
 * the numbers have no gaps. close runs the subclass's doClose once, and after it println and flush
 * do nothing.
 */
using global::System;
using global::java.io;
using global::java.lang;
using Console = global::System.Console;

namespace com.calranex.services.tracing
{
	public abstract class BaseTraceWriter : java.lang.Object, TraceWriter
	{
		private string name;

		private string description;

		private int messageNumber;

		private int traceMask;

		private bool open;

		protected internal abstract void doPrintln(string message, int messageNumber);

		public void setTraceLevels(int[] levels)
		{
			// Starts from zero, so the given levels replace any earlier ones rather than adding to
			// them, and an empty array turns every level off.
			int mask = 0;
			for (int i = 0; i < levels.Length; i++)
			{
				mask |= 1 << levels[i];
			}
			traceMask = mask;
		}

		protected internal virtual void doClose()
		{
		}

		protected internal virtual void doFlush()
		{
		}

		public string getName()
		{
			return name;
		}

		public string getDescription()
		{
			return description;
		}

		protected internal BaseTraceWriter(string name, string description)
		{
			messageNumber = 0;
			traceMask = 0;
			open = true;
			this.name = name;
			this.description = description;
		}

		protected internal BaseTraceWriter(int maxTraceLevel, string name, string description)
		{
			messageNumber = 0;
			traceMask = 0;
			open = true;
			this.name = name;
			this.description = description;
			// Sets bits 0 through maxTraceLevel, so 2 gives mask 0b111, which is levels 0, 1 and
			// 2, while a negative value leaves the mask empty.
			for (int level = 0; level <= maxTraceLevel; level++)
			{
				traceMask |= 1 << level;
			}
		}

		protected internal BaseTraceWriter(int[] traceLevels, string name, string description)
		{
			messageNumber = 0;
			traceMask = 0;
			open = true;
			this.name = name;
			this.description = description;
			setTraceLevels(traceLevels);
		}

		public void println(string message, int severity)
		{
			if (open && (traceMask & (1 << severity)) != 0)
			{
				doPrintln(message, messageNumber++);
			}
		}

		public void close()
		{
			lock (this)
			{
				// The lock makes doClose run at most once even when two threads close together.
				if (open)
				{
					doClose();
				}
				open = false;
			}
		}

		public void flush()
		{
			if (open)
			{
				doFlush();
			}
		}

		public virtual bool getEnabled()
		{
			return true;
		}

		public sealed override string toString()
		{
			return getName() + ": " + getDescription();
		}

		public int[] getTraceLevels()
		{
			int count = 0;
			// The first pass counts the set bits so the array is sized exactly, and the second
			// fills it in ascending order.
			for (int level = 0; level < 32; level++)
			{
				if ((traceMask & (1 << level)) != 0)
				{
					count++;
				}
			}
			int[] levels = new int[count];
			count = 0;
			for (int level = 0; level < 32; level++)
			{
				if ((traceMask & (1 << level)) != 0)
				{
					levels[count++] = level;
				}
			}
			return levels;
		}
	}
}
