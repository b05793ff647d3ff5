namespace com.calranex.cti.client
{
	/// <summary>
	/// The CTI client's settings: those of jtapi.ini in the working directory, read when made.
	/// </summary>
	public class CtiClientProperties : com.calranex.jtapi.JTAPIProperties
	{
		public CtiClientProperties()
		{
			load();
		}
	}
}
