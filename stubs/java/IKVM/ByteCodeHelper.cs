// Stand-in for the IKVM runtime's ByteCodeHelper: maps a .NET exception to its Java class,
// as the converted catch blocks expect.
using System;

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public enum MapFlags
		{
			None = 0,
			NoRemapping = 1,
			Unused = 2
		}

		/// <summary>The exception as a T (a .NET one turned into its Java class), or null when it is no T.</summary>
		public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
		{
			Exception mapped = x;
			if (!(x is java.lang.Throwable) && mode != MapFlags.NoRemapping)
			{
				if (x is NullReferenceException)
				{
					mapped = new java.lang.NullPointerException(null, x);
				}
				else if (x is InvalidCastException)
				{
					mapped = new java.lang.ClassCastException(x.Message, x);
				}
				else if (x is IndexOutOfRangeException || x is ArgumentOutOfRangeException)
				{
					mapped = new java.lang.ArrayIndexOutOfBoundsException(x.Message, x);
				}
				else if (x is DivideByZeroException)
				{
					mapped = new java.lang.ArithmeticException("/ by zero", x);
				}
				else if (x is System.Threading.ThreadInterruptedException)
				{
					mapped = new java.lang.InterruptedException(null, x);
				}
				else if (x is System.IO.IOException || x is System.Net.Sockets.SocketException)
				{
					mapped = new java.io.IOException(x.Message, x);
				}
			}
			return mapped as T;
		}
	}
}
