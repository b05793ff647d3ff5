// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
namespace javax.swing
{
	/// <summary>A panel; its children go into a grid by their GridBagConstraints.</summary>
	public partial class JPanel : JComponent
	{
	}
}
