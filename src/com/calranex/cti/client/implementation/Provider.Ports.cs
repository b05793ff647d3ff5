namespace com.calranex.cti.client.implementation
{
	public partial class Provider
	{
		/// <summary>
		/// The CTI Manager's port for plain connections; the value is this project's own.
		/// </summary>
		public const int WELL_KNOWN_SERVER_PORT = 47470;

		/// <summary>
		/// The CTI Manager's port for TLS connections.
		/// </summary>
		public const int WELL_KNONW_TLS_SERVER_PORT = 47471;
	}
}
