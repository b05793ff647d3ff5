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
		}
	}
}
