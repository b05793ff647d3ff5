// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
using System.Windows.Forms;

namespace javax.swing
{
	/// <summary>A text box that shows its text as stars.</summary>
	public partial class JPasswordField : JTextField
	{
		public JPasswordField(string text, int columns) : base(text, columns)
		{
		}

		internal override Control createPeer()
		{
			TextBox box = (TextBox)base.createPeer();
			box.PasswordChar = '*';
			return box;
		}
	}
}
