namespace com.calranex.cti.util
{
	/// <summary>
	/// Looks at what a catch block caught: an Error (a failure of the runtime rather than of the
	/// operation) is traced and thrown on, anything else is left to the caller.
	/// </summary>
	public class ThrowableHandler : java.lang.Object
	{
		public static void check(string who, global::System.Exception t, com.calranex.services.tracing.Trace trace)
		{
			if (t is java.lang.Error)
			{
				if (trace != null)
				{
					trace.println(new java.lang.StringBuffer().append(who).append(" caught ").append(java.lang.Throwable.instancehelper_toString(t)).toString());
				}
				throw t;
			}
		}
	}
}
