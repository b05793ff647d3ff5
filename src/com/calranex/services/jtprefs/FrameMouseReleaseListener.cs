/*
 * Dispatches mouse releases to the frame: a release on the certificate button saves the security
 * instance, and a release on the delete button deletes it.
 */
namespace com.calranex.services.jtprefs
{
	using System.Runtime.CompilerServices;

	sealed class FrameMouseReleaseListener : global::java.awt.@event.MouseAdapter
	{
		private jtprefsFrame frame;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FrameMouseReleaseListener(jtprefsFrame frame)
			: base()
		{
			this.frame = frame;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void mouseReleased(global::java.awt.@event.MouseEvent mouseEvent)
		{
			// The security instance's buttons.
			object source = mouseEvent.getSource();
			// The source is compared by reference with the frame's button fields, so a release on
			// any other component does nothing.
			if (source == frame.certificateButton)
			{
				frame.saveSecurityInstance();
			}
			else if (source == frame.deleteInstanceButton)
			{
				frame.deleteSecurityInstance();
			}
		}
	}
}
