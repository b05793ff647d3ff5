namespace com.calranex.cti.client
{
	/// <summary>A party of a conference call.</summary>
	public class CCNParticipantInfo : java.lang.Object
	{
		public string number;

		public string name;

		public string partition;

		public int state;
	}
}
