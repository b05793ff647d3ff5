/*
 * Routes mouse-button releases on the frame's add, save, locale and cancel buttons to the matching
 * frame action, matching the event source against each button field by reference; releases on any
 * other component do nothing.
 */
namespace com.calranex.services.jtprefs
{
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Only the button-release callback is overridden; MouseAdapter handles the rest with no-ops.
	/// </summary>
	sealed class FrameMouseReleaseHandler : global::java.awt.@event.MouseAdapter
	{
		private jtprefsFrame frame;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FrameMouseReleaseHandler(jtprefsFrame frame)
			: base()
		{
			this.frame = frame;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void mouseReleased(global::java.awt.@event.MouseEvent mouseEvent)
		{
			object source = mouseEvent.getSource();
			if (source == frame.addButton)
			{
				frame.addAddress();
			}
			else if (source == frame.saveButton)
			{
				frame.saveAll();
			}
			else if (source == frame.localeButton)
			{
				frame.updateLocale();
			}
			else if (source == frame.cancelButton)
			{
				// Cancel ends the whole process with status 0 without calling saveAll.
				global::java.lang.System.exit(0);
			}
		}
	}
}
