// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	public interface HandshakeCompletedListener : java.util.EventListener
	{
		void handshakeCompleted(HandshakeCompletedEvent @event);
	}
}
