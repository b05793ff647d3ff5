// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
using System.Windows.Forms;

namespace javax.swing
{
	public partial class JButton : AbstractButton
	{
		public JButton(string text) : base(text)
		{
		}

		internal override Control createPeer()
		{
			return new Button { Text = getText(), AutoSize = true };
		}
	}
}
