/*
 * Pairs a directory number with a partition as an immutable value that can serve as a hash key.
 * equals and hashCode both use the two strings, and toString joins them with a colon.
 */
namespace com.calranex.cti.util
{
	/// <summary>A directory number with its partition; two are equal when both parts are.</summary>
	public class PartitionDN : java.lang.Object
	{
		private readonly string dn;

		private readonly string partition;

		public PartitionDN(string dn, string partition)
		{
			this.dn = dn;
			this.partition = partition;
		}

		public virtual string getDN()
		{
			return dn;
		}

		public virtual string getPartition()
		{
			return partition;
		}

		public override bool equals(object obj)
		{
			// Compares ordinally, and two nulls in the same part count as equal.
			return obj is PartitionDN other && string.Equals(dn, other.dn) && string.Equals(partition, other.partition);
		}

		public override int hashCode()
		{
			// Example: dn "1000" with a null partition gives "1000".GetHashCode() * 31 + 0,
			// wrapping on overflow. Equal pairs always hash alike.
			return (dn == null ? 0 : dn.GetHashCode()) * 31 + (partition == null ? 0 : partition.GetHashCode());
		}

		public override string toString()
		{
			return new java.lang.StringBuffer().append(dn).append(":").append(partition).toString();
		}
	}
}
