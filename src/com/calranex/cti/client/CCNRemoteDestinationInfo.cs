namespace com.calranex.cti.client
{
	/// <summary>A remote destination of a device, as the application sees it.</summary>
	public class CCNRemoteDestinationInfo : java.lang.Object
	{
		public CCNRemoteDestinationInfo()
		{
		}
	}
}
