/*
 * Forwards every key release, whatever the key, to the frame's securityFieldsEdited, so the frame
 * can respond as the security fields are typed in.
 */
namespace com.calranex.services.jtprefs
{
	using System.Runtime.CompilerServices;

	sealed class FrameKeyReleaseWatcher : global::java.awt.@event.KeyAdapter
	{
		private jtprefsFrame frame;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FrameKeyReleaseWatcher(jtprefsFrame frame)
			: base()
		{
			this.frame = frame;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void keyReleased(global::java.awt.@event.KeyEvent keyEvent)
		{
			frame.securityFieldsEdited();
		}
	}
}
