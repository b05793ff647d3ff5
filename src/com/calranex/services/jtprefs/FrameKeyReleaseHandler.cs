/*
 * Watches key releases in the address box and asks the frame to add the address when the released
 * key is Enter; any other key does nothing, and the key event itself is not changed or consumed.
 */
namespace com.calranex.services.jtprefs
{
	using System.Runtime.CompilerServices;

	sealed class FrameKeyReleaseHandler : global::java.awt.@event.KeyAdapter
	{
		private jtprefsFrame frame;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FrameKeyReleaseHandler(jtprefsFrame frame)
			: base()
		{
			this.frame = frame;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void keyReleased(global::java.awt.@event.KeyEvent keyEvent)
		{
			// Enter in the address box adds the address.
			if (keyEvent.getKeyCode() == global::java.awt.@event.KeyEvent.VK_ENTER)
			{
				frame.addAddress();
			}
		}
	}
}
