/*
 * Routes item events from the preferences frame: a selection in the language list calls
 * languageChosen, while an event from any other source makes the frame re-enable its dependent
 * fields.
 */
namespace com.calranex.services.jtprefs
{
	using System;
	using System.Runtime.CompilerServices;

	sealed class FrameItemStateListener : global::java.lang.Object, global::java.awt.@event.ItemListener, global::java.util.EventListener
	{
		private jtprefsFrame frame;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FrameItemStateListener(jtprefsFrame frame)
			: base()
		{
			this.frame = frame;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void itemStateChanged(global::java.awt.@event.ItemEvent itemEvent)
		{
			// The language list acts on the newly selected entry; the option boxes enable their fields.
			if (frame.isLanguageList(itemEvent.getSource()))
			{
				// Events with the DESELECTED state are skipped, so languageChosen sees only the
				// change to a selected entry.
				if (itemEvent.getStateChange() == global::java.awt.@event.ItemEvent.SELECTED)
				{
					frame.languageChosen();
				}
				// Returning here keeps language list events of either state from reaching
				// enableDependentFields.
				return;
			}
			frame.enableDependentFields();
		}
	}
}
