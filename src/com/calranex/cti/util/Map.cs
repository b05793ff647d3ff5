namespace com.calranex.cti.util
{
	/// <summary>The table the device and call maps keep their entries in.</summary>
	public class Map : java.util.Hashtable
	{
		public Map()
		{
		}
	}
}
