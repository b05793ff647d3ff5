// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
namespace javax.swing
{
	/// <summary>A button with a caption.</summary>
	public abstract partial class AbstractButton : JComponent
	{
		private string text;

		protected AbstractButton(string text)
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
	}
}
