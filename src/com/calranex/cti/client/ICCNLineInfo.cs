namespace com.calranex.cti.client
{
	/// <summary>What the CallManager tells of a line.</summary>
	public interface ICCNLineInfo
	{
		string getName();

		string getPartition();
	}
}
