// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
using System.Windows.Forms;

namespace javax.swing
{
	public partial class JLabel : JComponent
	{
		private string text;

		public JLabel(string text)
		{
			this.text = text;
		}

		public virtual void setText(string text)
		{
			this.text = text;
			if (peer != null)
			{
				peer.Text = text;
			}
		}

		public virtual string getText()
		{
			return text;
		}

		internal override Control createPeer()
		{
			return new Label { Text = text, AutoSize = true };
		}
	}
}
