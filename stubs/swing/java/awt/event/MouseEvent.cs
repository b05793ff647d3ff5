// Stand-in for Java AWT events (java.awt.event), as WinForms delivers them: only the members that the project's code calls.
namespace java.awt.@event
{
	/// <summary>A mouse button pressed or released on a component.</summary>
	public partial class MouseEvent : AWTEvent
	{
		public const int MOUSE_RELEASED = 502;

		public MouseEvent(Component source, int id, long when, int modifiers, int x, int y, int clickCount, bool popupTrigger) : base(source, id)
		{
		}
	}
}
