using System.Collections.Generic;
using System.IO;

namespace com.calranex.services.jtprefs
{
	/// <summary>
	/// The preferences window's strings (dkg) in one language, read from a plain KEY=text file
	/// JTPrefs_LANGUAGE.properties: one fetched from the locale TFTP server into the folder given (LocaleUploader puts it
	/// there), else the one shipped in locale/ beside this assembly. A key the language lacks reads as its
	/// English text, a key English lacks as itself. The chosen language is kept in the folder's file "language".
	/// </summary>
	public class JTPrefsLocale : java.lang.Object
	{
		public const string DEFAULT_LANGUAGE = "English";

		private readonly string directory;
		private readonly Dictionary<string, string> english;
		private Dictionary<string, string> strings;
		private string language;

		public JTPrefsLocale(string directory)
		{
			this.directory = directory;
			english = read(find(DEFAULT_LANGUAGE));
			strings = english;
			language = DEFAULT_LANGUAGE;
			string saved = Path.Combine(directory, "language");
			if (File.Exists(saved))
			{
				setLanguage(File.ReadAllText(saved).Trim());
			}
		}

		/// <summary>The folder fetched locale files go into.</summary>
		public virtual string getDirectory()
		{
			return directory;
		}

		public static string getFileName(string language)
		{
			return "JTPrefs_" + language + ".properties";
		}

		/// <summary>Whether the language's file is here, fetched or shipped.</summary>
		public virtual bool hasLanguage(string language)
		{
			return find(language) != null;
		}

		private string find(string language)
		{
			foreach (string dir in new string[] { directory, Path.Combine(Path.GetDirectoryName(new global::System.Uri(typeof(JTPrefsLocale).Assembly.CodeBase).LocalPath), "locale") })
			{
				string path = Path.Combine(dir, getFileName(language));
				if (File.Exists(path))
				{
					return path;
				}
			}
			return null;
		}

		private static Dictionary<string, string> read(string path)
		{
			Dictionary<string, string> strings = new Dictionary<string, string>();
			foreach (string line in path == null ? new string[0] : File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq > 0 && !line.StartsWith("#"))
				{
					strings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
			return strings;
		}

		/// <summary>Switches to the language when its file is here; otherwise the language stays.</summary>
		public virtual void setLanguage(string language)
		{
			string path = find(language);
			if (path != null)
			{
				strings = read(path);
				this.language = language;
			}
		}

		public virtual string getLanguage()
		{
			return language;
		}

		public virtual string getString(string key)
		{
			string text;
			return strings.TryGetValue(key, out text) || english.TryGetValue(key, out text) ? text : key;
		}

		/// <summary>Keeps the chosen language for the next start.</summary>
		public virtual void save()
		{
			Directory.CreateDirectory(directory);
			File.WriteAllText(Path.Combine(directory, "language"), language);
		}
	}
}
