namespace com.calranex.cti.client
{
	/// <summary>A line of a device: a directory number in a partition.</summary>
	public interface ICCNLine
	{
		string getName();

		string getPartition();

		void Open(ICCNLineEvents observer);
	}
}
