// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
namespace javax.swing
{
	public abstract partial class JComponent : java.awt.Container
	{
	}
}
