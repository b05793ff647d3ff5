// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
using System.Windows.Forms;

namespace javax.swing
{
	/// <summary>A one-line text box, columns characters wide.</summary>
	public partial class JTextField : JComponent
	{
		private string text;
		private readonly int columns;

		public JTextField(string text, int columns)
		{
			this.text = text ?? "";
			this.columns = columns;
		}

		public virtual string getText()
		{
			return text;
		}

		public virtual void setText(string text)
		{
			this.text = text ?? "";
			if (peer != null)
			{
				peer.Text = this.text;
			}
		}

		internal override Control createPeer()
		{
			TextBox box = new TextBox { Text = text, Width = 9 * columns + 8 };
			box.TextChanged += (sender, e) => text = box.Text;
			return box;
		}
	}
}
