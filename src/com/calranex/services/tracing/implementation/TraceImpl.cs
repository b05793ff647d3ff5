/*
 * Formats trace lines and passes them to the owning TraceManagerImpl. Every println overload ends
 * in println(mnemonic, message), which checks the subclass's isEnabled and then builds the line.
 * The line is the manager's subfacility text plus the result of format, which joins mnemonic and
 * message according to the current TraceMessageFormat setting. The manager receives its facility,
 * that line and the severity fixed at construction. The single-argument overloads use the default
 * mnemonic, so setDefaultMnemonic must be called first if they should carry one.
 */
using com.calranex.cti.util;
using java.lang;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace com.calranex.services.tracing.implementation
{
	[Implements(new string[]
	{
		"com.calranex.services.tracing.Trace"
	})]
	public abstract partial class TraceImpl : global::java.lang.Object, global::com.calranex.services.tracing.Trace
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private TraceManagerImpl traceManager;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int severity;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string subFacility;

		// Stays null until setDefaultMnemonic is called; with null, format returns the message
		// alone.
		private string defaultMnemonic;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int OTHER_STUFF_LENGTH;

		// Decided by the subclass; when it returns false, println builds and sends nothing.
		[HideFromReflection]
		public abstract bool isEnabled();

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			161,
			232,
			59,
			171,
			171,
			103,
			103,
			103
		})]
		internal TraceImpl(TraceManagerImpl traceManager, string subFacility, int severity)
		{
			this.traceManager = traceManager;
			this.subFacility = subFacility;
			this.severity = severity;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			31,
			200,
			155
		})]
		public void println(string mnemonic, string message)
		{
			// The check comes before format and string concatenation, so a disabled trace does no
			// formatting work.
			if (this.isEnabled())
			{
				TraceManagerImpl traceManagerImpl = this.traceManager;
				string facility = traceManagerImpl.getFacility();
				// The line is built as the subfacility text, a space, then the formatted mnemonic
				// and message.
				traceManagerImpl.println(facility, traceManagerImpl.getSubFacility(this.subFacility) + " " + this.format(mnemonic, message), this.severity);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			176,
			102,
			99,
			151,
			231,
			69,
			236,
			71,
			108,
			114,
			105,
			104,
			109,
			137,
			109,
			99,
			105,
			136,
			105,
			136
		})]
		internal string format(string mnemonic, string message)
		{
			// The format setting is read again for each comparison, so a change made while this
			// method runs can pick a later branch.
			string result;
			// An empty mnemonic returns the message alone, and an empty message returns the
			// mnemonic alone, whatever the format setting.
			if (mnemonic == null || mnemonic.Length == 0)
			{
				result = message;
			}
			else if (message == null || message.Length == 0)
			{
				result = mnemonic;
			}
			else if (TraceMessageFormat.getFormat().Equals("DEFAULT"))
			{
				// Example: mnemonic "open" and message "ok" give "open|ok"; ENTRY_AND_EXIT gives
				// "open ok" and ENTRY gives "open(ok)".
				result = mnemonic + "|" + message;
			}
			else if (TraceMessageFormat.getFormat().Equals("ENTRY_AND_EXIT"))
			{
				result = mnemonic + " " + message;
			}
			else if (TraceMessageFormat.getFormat().Equals("ENTRY"))
			{
				result = mnemonic + "(" + message + ")";
			}
			else if (TraceMessageFormat.getFormat().Equals("EXIT"))
			{
				// EXIT format drops the mnemonic. Example: message "done" gives " -> done".
				result = " -> " + message;
			}
			else
			{
				// An unrecognized format yields null, which is passed on to println as is.
				result = null;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			27,
			111
		})]
		public void println(string message)
		{
			this.println(this.defaultMnemonic, message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			168,
			107
		})]
		internal TraceImpl(TraceManagerImpl traceManager, int severity) : this(traceManager, null, severity)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			40,
			110
		})]
		public void println(object @object)
		{
			this.println(this.defaultMnemonic, @object);
		}

		[LineNumberTable(new byte[]
		{
			44,
			111
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void println(string mnemonic, object @object)
		{
			// String.valueOf turns a null object into the text "null".
			this.println(mnemonic, global::java.lang.String.valueOf(@object));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getName()
		{
			// Returns the default mnemonic, so it is null until setDefaultMnemonic is called.
			return this.defaultMnemonic;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setDefaultMnemonic(string mnemonic)
		{
			this.defaultMnemonic = mnemonic;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getType()
		{
			// The severity is set once in the constructor and is sent with each line this trace
			// prints.
			return this.severity;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getSubFacility()
		{
			return this.subFacility;
		}
	}
}
