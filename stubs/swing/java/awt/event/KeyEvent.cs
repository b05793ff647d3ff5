// Stand-in for Java AWT events (java.awt.event), as WinForms delivers them: only the members that the project's code calls.
namespace java.awt.@event
{
	/// <summary>A key pressed or released on a component.</summary>
	public partial class KeyEvent : AWTEvent
	{
		public const int KEY_RELEASED = 402;
		public const int VK_ENTER = 10;

		private readonly int keyCode;

		public KeyEvent(Component source, int id, long when, int modifiers, int keyCode, char keyChar) : base(source, id)
		{
			this.keyCode = keyCode;
		}

		public virtual int getKeyCode()
		{
			return keyCode;
		}
	}
}
