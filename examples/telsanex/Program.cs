/*
 * Runs a console example over one theme file: Main checks for exactly one argument, lists each
 * theme that MSStylesFile.GetThemeInfo reports with its sections, properties and images, prints
 * HSLColor conversions of fixed colours, then calls ShowForm. The exit code comes from the listing
 * step alone: 2 for wrong usage, 1 if listing threw, 0 otherwise.
 */
using System;
using System.Collections;
using System.ComponentModel;
using TelsaNex.Drawing;
using TelsaNex.VisualStyles;

namespace TelsaNex.Example
{
    /// <summary>
    /// Example for TelsaNex: <c>telsanex-example THEMEFILE</c> lists the themes of a visual style file
    /// with their sections and images, converts a few colours with HSLColor, then opens the skinned
    /// form of FormPart.cs.
    /// </summary>
    internal static partial class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            // Any count other than one, including none, stops before any theme is read.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: telsanex-example THEMEFILE");
                return 2;
            }
            int result = ListThemes(args[0]);
            ConvertColours();
            // Conversion and the form run even when listing failed, and the returned value is
            // still the listing result.
            ShowForm();
            return result;
        }

        /// <summary>The form with the extenders (FormPart.cs).</summary>
        static partial void ShowForm();

        private static int ListThemes(string fileName)
        {
            // One try covers all themes, so the first exception ends the whole listing with code
            // 1, after whatever was already printed.
            try
            {
                foreach (VisualStyleInfo info in MSStylesFile.GetThemeInfo(fileName))
                {
                    Console.WriteLine("theme {0}: \"{1}\" by {2}, version {3}, colour scheme {4}, size {5}",
                        info.ININame, info.DisplayName, info.Author, info.SkinVersion, info.ColorScheme, info.Size);
                    // The using block disposes each file before the next theme is opened, also
                    // when printing throws.
                    using (MSStylesFile file = new MSStylesFile(info))
                    {
                        foreach (string section in file.Sections.Names)
                        {
                            Console.WriteLine("  [{0}]", section);
                            ThemePropertyCollection properties = file.Sections[section];
                            foreach (string name in properties.Names)
                            {
                                Console.WriteLine("    {0}={1}", name, properties[name]);
                            }
                        }
                        foreach (DictionaryEntry image in file.Images)
                        {
                            Console.WriteLine("  image {0}: {1}", image.Key, image.Value);
                        }
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                // Only a Win32Exception gets its native error code added; for any other exception
                // the suffix is empty.
                Win32Exception win32 = e as Win32Exception;
                Console.WriteLine("{0}{1}: {2}", e.GetType().Name, win32 != null ? " (Win32 error " + win32.NativeErrorCode + ")" : "", e.Message);
                return 1;
            }
        }

        private static void ConvertColours()
        {
            // Each inner array is an R, G, B triple, read by index below.
            byte[][] colours = { new byte[] { 255, 0, 0 }, new byte[] { 0, 128, 0 }, new byte[] { 128, 64, 195 }, new byte[] { 128, 128, 128 } };
            foreach (byte[] c in colours)
            {
                HSLColor hsl = new HSLColor(255, c[0], c[1], c[2]);
                Console.WriteLine("RGB({0},{1},{2}) -> H={3} S={4} L={5} grey={6} -> {7}", c[0], c[1], c[2], hsl.H, hsl.S, hsl.L, hsl.IsGrayScale, hsl.ToRGB());
            }
            // The printed label treats these three arguments as H, S and L.
            Console.WriteLine("H=240 S=255 L=255 -> {0}", new HSLColor(240, 255, 255).ToRGB());
        }
    }
}
