// Stand-in for Java AWT (java.awt), drawn with WinForms: only the members that the project's code calls.
namespace java.awt
{
	/// <summary>Where a component goes in its container's grid: column gridx, row gridy.</summary>
	public partial class GridBagConstraints : java.lang.Object
	{
		public int gridx;
		public int gridy;
	}
}
