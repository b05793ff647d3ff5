namespace com.calranex.services.jtprefs
{
	/// <summary>
	/// Listens to the DEBUG trace box: the debug options are enabled only while it is ticked.
	/// </summary>
	sealed class DebugCheckBoxListener : java.lang.Object, java.awt.@event.ItemListener
	{
		private readonly jtprefsFrame frame;

		internal DebugCheckBoxListener(jtprefsFrame frame)
		{
			this.frame = frame;
		}

		public void itemStateChanged(java.awt.@event.ItemEvent itemEvent)
		{
			frame.enableDebugOptions();
		}
	}
}
