// Stand-in for Java AWT events (java.awt.event), as WinForms delivers them: only the members that the project's code calls.
namespace java.awt.@event
{
	public partial interface KeyListener : java.util.EventListener
	{
		void keyReleased(KeyEvent e);
	}
}
