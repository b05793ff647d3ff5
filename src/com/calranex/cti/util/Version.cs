using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.calranex.cti.util
{
	/// <summary>
	/// The version of the client: its name and its number. Subclasses add their own label.
	/// </summary>
	public class Version : java.lang.Object
	{
		private const string VERSION_NAME = "CalranexJTAPI-";

		private const string VERSION = "1.2.0.1";

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EnsureLoaded()
		{
		}

		public Version()
		{
		}

		public virtual string getVersionName()
		{
			return VERSION_NAME;
		}

		public override string toString()
		{
			return VERSION;
		}
	}
}
