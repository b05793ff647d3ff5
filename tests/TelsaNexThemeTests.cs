/*
 * Reads the Telsa.msstyles fixture next to the test binaries: its list of themes, the sections and
 * images of its one theme, and the errors for a missing file or INI resource. HSL conversions are
 * checked by worked values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using TelsaNex.Drawing;
using TelsaNex.VisualStyles;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>The theme reader on the fixture Telsa.msstyles (examples/telsanex/theme/theme.rc) and HSL conversions.</summary>
	public class TelsaNexThemeTests
	{
		private static readonly string Fixture = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Telsa.msstyles");

		[Fact]
		public void ThemeFileListsOnlyThemesWithTheirIni()
		{
			VisualStyleInfo[] themes = MSStylesFile.GetThemeInfo(Fixture);
			VisualStyleInfo theme = Assert.Single(themes);
			Assert.Equal("NORMAL_INI", theme.ININame);
			Assert.Equal("Telsa Test", theme.DisplayName);
			Assert.Equal("TelsaNex tests", theme.Author);
			Assert.Equal("1.2", theme.SkinVersion);
			Assert.Equal("Blue", theme.ColorScheme);
			Assert.Equal(FontSize.NormalSize, theme.Size);
		}

		[Fact]
		public void ThemeKeepsControlSectionsAndImagesAsPng()
		{
			VisualStyleInfo theme = MSStylesFile.GetThemeInfo(Fixture)[0];
			using (MSStylesFile file = new MSStylesFile(theme))
			{
				// Section lookup ignores case: SysMetrics finds the SYSMETRICS section.
				Assert.Equal(new[] { "GLOBALS", "SYSMETRICS", "SCROLLBAR.ARROWBTN", "SCROLLBAR.THUMB" }, file.Sections.Names);
				Assert.Equal("Tahoma, 8", file.Sections["SysMetrics"]["Font"]);
				Assert.Equal("2", file.Sections["SCROLLBAR.ARROWBTN"]["ImageCount"]);
				Assert.Equal("Blue_Arrows_bmp", file.Sections["SCROLLBAR.ARROWBTN"]["ImageFile"]);
				Assert.Equal("BLUE_ARROWS_BMP", file.Sections["SCROLLBAR.THUMB"]["ImageFile"]);
				// Both sections name the image in different case, yet there is one image, keyed
				// Blue_Arrows_bmp, whose value is the Base64 text of the encoded bitmap.
				DictionaryEntry image = Assert.IsType<DictionaryEntry>(Assert.Single(file.Images));
				Assert.Equal("Blue_Arrows_bmp", image.Key);
				using (Bitmap bitmap = new Bitmap(new MemoryStream(Convert.FromBase64String((string)image.Value))))
				{
					// rows come top-down: blue, transparent / red, green
					Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
					Assert.Equal(0, bitmap.GetPixel(1, 0).A);
					Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 1).ToArgb());
					Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
				}
			}
			VisualStyleFile copy = MSStylesFile.ToFile(theme);
			Assert.Equal(4, copy.Sections.Count);
			// Images.Contains also matches the other spelling, and the copy takes its name from
			// the file name without its extension.
			Assert.True(copy.Images.Contains("BLUE_ARROWS_BMP"));
			Assert.Equal("Telsa", copy.Name);
		}

		[Fact]
		public void MissingFileOrIniIsReported()
		{
			// A missing file fails from GetThemeInfo with a Win32Exception but from the
			// constructor with FileNotFoundException; a file lacking the named INI gives another
			// native code.
			Assert.Equal(2, Assert.Throws<Win32Exception>(() => MSStylesFile.GetThemeInfo(Fixture + ".none")).NativeErrorCode);
			Assert.Throws<FileNotFoundException>(() => new MSStylesFile(new VisualStyleInfo(Fixture + ".none")));
			VisualStyleInfo withoutIni = new VisualStyleInfo(Fixture);
			withoutIni.ININame = "MISSING_INI";
			Assert.Equal(1814, Assert.Throws<Win32Exception>(() => new MSStylesFile(withoutIni)).NativeErrorCode);
		}

		[Fact]
		public void HslConvertsToAndFromRgb()
		{
			HSLColor red = new HSLColor(255, (byte)255, (byte)0, (byte)0);
			// Pure red gives hue 0 and full saturation, with lightness reported as 255.
			Assert.Equal(new[] { 0, 255, 255 }, new[] { red.H, red.S, red.L });
			HSLColor green = new HSLColor(new RGBColor(255, 0, 128, 0));
			Assert.Equal(new[] { 120, 255, 128 }, new[] { green.H, green.S, green.L });
			Assert.False(green.IsGrayScale);
			HSLColor grey = new HSLColor(255, (byte)128, (byte)128, (byte)128);
			Assert.True(grey.IsGrayScale);
			Assert.Equal(0, grey.S);
			RGBColor purple = new HSLColor(255, (byte)128, (byte)64, (byte)195).ToRGB();
			// Converting back rounds, so red 128 returns as 127.
			Assert.Equal(new[] { 127, 64, 195 }, new[] { (int)purple.R, purple.G, purple.B });
			RGBColor blue = new HSLColor(240, 255, 255).ToRGB();
			// The three-value constructor takes H, S and L with full alpha.
			Assert.Equal(new[] { 255, 0, 0, 255 }, new[] { (int)blue.A, blue.R, blue.G, blue.B });
			// Value is a COLORREF with alpha: 0xAABBGGRR
			Assert.Equal(0xFF1E140Au, new HSLColor(255, (byte)10, (byte)20, (byte)30).Value);
			HSLColor wrapped = new HSLColor(0, 0, 0);
			wrapped.H = -30;
			wrapped.S = 300;
			// Hue wraps, so -30 becomes 330; saturation clamps, so 300 becomes 255.
			Assert.Equal(new[] { 330, 255 }, new[] { wrapped.H, wrapped.S });
		}
	}
}
