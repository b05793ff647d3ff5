// Stand-in for the Java class library (java.security), built on .NET: only the members that the project's code calls.
namespace java.security
{
	public sealed partial class KeyPair : java.lang.Object
	{
		private readonly PublicKey publicKey;

		private readonly PrivateKey privateKey;

		public KeyPair(PublicKey publicKey, PrivateKey privateKey)
		{
			this.publicKey = publicKey;
			this.privateKey = privateKey;
		}

		public PublicKey getPublic()
		{
			return publicKey;
		}

		public PrivateKey getPrivate()
		{
			return privateKey;
		}
	}
}
