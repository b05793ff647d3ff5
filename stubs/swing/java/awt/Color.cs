// Stand-in for Java AWT (java.awt), drawn with WinForms: only the members that the project's code calls.
namespace java.awt
{
	/// <summary>A colour given as 0xRRGGBB (the top byte is ignored).</summary>
	public partial class Color : java.lang.Object
	{
		internal readonly global::System.Drawing.Color color;

		public Color(int rgb)
		{
			color = global::System.Drawing.Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
		}
	}
}
