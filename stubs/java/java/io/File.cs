// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
using System.Collections.Generic;
using System.IO;

namespace java.io
{
	/// <summary>A path name; the file or directory it names may or may not exist.</summary>
	public partial class File : java.lang.Object
	{
		public static readonly string separator = Path.DirectorySeparatorChar.ToString();

		private readonly string path;

		public File(string pathname)
		{
			path = pathname;
		}

		public File(string parent, string child)
		{
			path = parent == null ? child : Path.Combine(parent, child);
		}

		public File(File parent, string child) : this(parent?.path, child)
		{
		}

		public virtual string getPath()
		{
			return path;
		}

		public virtual bool exists()
		{
			return global::System.IO.File.Exists(path) || Directory.Exists(path);
		}

		public virtual bool isDirectory()
		{
			return Directory.Exists(path);
		}

		/// <summary>Makes the directory and any missing parents; false when it existed or could not be made.</summary>
		public virtual bool mkdirs()
		{
			if (exists())
			{
				return false;
			}
			try
			{
				Directory.CreateDirectory(path);
				return true;
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				return false;
			}
		}

		/// <summary>The names in this directory that the filter accepts, or null when it is no directory.</summary>
		public virtual string[] list(FilenameFilter filter)
		{
			if (!isDirectory())
			{
				return null;
			}
			List<string> names = new List<string>();
			foreach (string entry in Directory.GetFileSystemEntries(path))
			{
				string name = Path.GetFileName(entry);
				if (filter == null || filter.accept(this, name))
				{
					names.Add(name);
				}
			}
			return names.ToArray();
		}

		public override string toString()
		{
			return path;
		}
	}
}
