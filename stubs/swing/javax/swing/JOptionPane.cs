// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
using System.Windows.Forms;

namespace javax.swing
{
	public static partial class JOptionPane
	{
		public const int ERROR_MESSAGE = 0;
		public const int INFORMATION_MESSAGE = 1;

		/// <summary>
		/// Shows the message in a message box while a window is showing; with none (no display, as in a
		/// test), prints "title: message" to standard output instead.
		/// </summary>
		public static void showMessageDialog(java.awt.Component parent, object message, string title, int messageType)
		{
			if (JFrame.showing == 0)
			{
				java.lang.System.@out.println(title + ": " + message);
				return;
			}
			MessageBox.Show(java.lang.String.valueOf(message), title, MessageBoxButtons.OK, messageType == ERROR_MESSAGE ? MessageBoxIcon.Error : MessageBoxIcon.Information);
		}
	}
}
