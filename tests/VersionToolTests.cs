/*
 * Checks the options of CalranexJtapiVersion.main by capturing its console output. A fresh temp
 * directory becomes the working directory and holds a jtapi.ini with one known and one unknown
 * setting, then each option's printed text is checked for expected fragments.
 */
using System;
using System.IO;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>
	/// xUnit runs one collection's tests one at a time, which matters because Run swaps the
	/// process-wide Console.Out.
	/// </summary>
	[Collection("console")]
	public class VersionToolTests
	{
		internal static string Run(Action action)
		{
			TextWriter saved = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				// Restored in finally so a throwing action does not leave later output redirected.
				Console.SetOut(saved);
			}
			return output.ToString();
		}

		[Fact]
		public void OptionsPrintVersionUsageSettingsAndManifest()
		{
			string dir = Path.Combine(Path.GetTempPath(), "jtapi-version-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string saved = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(dir);
			try
			{
				File.WriteAllText("jtapi.ini", "CtiRequestTimeout=42\nNoSuchSetting=1\n");
				Assert.StartsWith("Calranex JTAPI version ", Run(() => CalranexJtapiVersion.main(new string[0])));
				Assert.Equal(Run(() => CalranexJtapiVersion.main(new string[0])), Run(() => CalranexJtapiVersion.main(new[] { "-v" })));
				Assert.Contains("Usage: ", Run(() => CalranexJtapiVersion.main(new[] { "-help" })));
				string settings = Run(() => CalranexJtapiVersion.main(new[] { "-p" }));
				Assert.Contains("--------------------------------------\nCTIManagers=", settings);
				Assert.Contains("\nCtiRequestTimeout=42\n", settings);
				Assert.Contains("\nProviderOpenRequestTimeout=10\n", settings);
				Assert.DoesNotContain("NoSuchSetting", settings);
				Assert.Contains("Implementation-Version: 1.2.0.1\n", Run(() => CalranexJtapiVersion.main(new[] { "-m" })));
				// An unrecognized option prints nothing at all.
				Assert.Equal("", Run(() => CalranexJtapiVersion.main(new[] { "-x" })));
			}
			finally
			{
				// Moved back first, since the current directory may not be deletable.
				Directory.SetCurrentDirectory(saved);
				Directory.Delete(dir, true);
			}
		}
	}
}
