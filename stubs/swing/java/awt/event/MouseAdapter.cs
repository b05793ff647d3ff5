// Stand-in for Java AWT events (java.awt.event), as WinForms delivers them: only the members that the project's code calls.
namespace java.awt.@event
{
	/// <summary>A mouse listener that does nothing unless a subclass overrides it.</summary>
	public abstract partial class MouseAdapter : java.lang.Object, MouseListener
	{
		public virtual void mouseReleased(MouseEvent e)
		{
		}
	}
}
