namespace com.calranex.ccm.security
{
	/// <summary>Where CCMEncryption reports its steps and failures.</summary>
	public interface IEncLogger
	{
		void fatal(string message);

		void debug(string message);
	}
}
