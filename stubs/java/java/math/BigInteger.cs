// Stand-in for the Java class library (java.math), built on .NET: only the members that the project's code calls.
namespace java.math
{
	/// <summary>An integer, kept as its two's-complement big-endian bytes.</summary>
	public partial class BigInteger : java.lang.Object
	{
		private readonly byte[] val;

		public BigInteger(byte[] val)
		{
			this.val = (byte[])val.Clone();
		}

		public virtual byte[] toByteArray()
		{
			return (byte[])val.Clone();
		}
	}
}
