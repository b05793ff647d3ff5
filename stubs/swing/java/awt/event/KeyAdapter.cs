// Stand-in for Java AWT events (java.awt.event), as WinForms delivers them: only the members that the project's code calls.
namespace java.awt.@event
{
	/// <summary>A key listener that does nothing unless a subclass overrides it.</summary>
	public abstract partial class KeyAdapter : java.lang.Object, KeyListener
	{
		public virtual void keyReleased(KeyEvent e)
		{
		}
	}
}
