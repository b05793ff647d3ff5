/*
 * Forwards every key release, whatever the key, to the frame's addressEdited, so the frame can
 * respond to each edit of the address.
 */
namespace com.calranex.services.jtprefs
{
	using System.Runtime.CompilerServices;

	sealed class FrameKeyReleaseListener : global::java.awt.@event.KeyAdapter
	{
		private jtprefsFrame frame;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FrameKeyReleaseListener(jtprefsFrame frame)
			: base()
		{
			this.frame = frame;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void keyReleased(global::java.awt.@event.KeyEvent keyEvent)
		{
			frame.addressEdited();
		}
	}
}
