// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
using System.Windows.Forms;

namespace javax.swing
{
	/// <summary>
	/// A window. setVisible(true) makes the peers and shows the window; the first window shown runs the
	/// WinForms message loop, so the call returns once it is closed (the process keeps running as long as
	/// the window is open, as with Swing).
	/// </summary>
	public partial class JFrame : java.awt.Container
	{
		public const int EXIT_ON_CLOSE = 3;

		/// <summary>Windows showing now; without one, dialogs print their text instead.</summary>
		internal static int showing;

		private string title;
		private int closeOperation;
		private TableLayoutPanel content;

		public JFrame(string title)
		{
			this.title = title;
		}

		public virtual void setTitle(string title)
		{
			this.title = title;
			if (peer != null)
			{
				peer.Text = title;
			}
		}

		public virtual void setDefaultCloseOperation(int operation)
		{
			closeOperation = operation;
		}

		internal override Control createPeer()
		{
			Form form = new Form { Text = title, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(0, 0) };
			content = (TableLayoutPanel)base.createPeer();
			form.Controls.Add(content);
			form.FormClosed += (sender, e) =>
			{
				showing--;
				if (closeOperation == EXIT_ON_CLOSE)
				{
					java.lang.System.exit(0);
				}
			};
			return form;
		}

		internal override Control getContentPeer()
		{
			getPeer();
			return content;
		}

		/// <summary>Makes the peers and sizes the window to its contents.</summary>
		public virtual void pack()
		{
			realize();
		}

		public virtual void setVisible(bool b)
		{
			Form form = (Form)realize();
			if (!b)
			{
				form.Hide();
				return;
			}
			showing++;
			if (Application.MessageLoop)
			{
				form.Show();
			}
			else
			{
				Application.Run(form);
			}
		}
	}
}
