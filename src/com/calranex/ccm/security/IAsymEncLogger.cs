namespace com.calranex.ccm.security
{
	/// <summary>Where CCMAsymmetricEncryption reports its steps and failures.</summary>
	public interface IAsymEncLogger
	{
		void fatal(string message);

		void debug(string message);
	}
}
