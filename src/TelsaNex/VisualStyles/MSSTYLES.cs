/*
 * Turns a Windows .msstyles resource library into managed data. GetThemeInfo lists the visual
 * styles a library offers, and constructing MSStylesFile with one of those VisualStyleInfo entries
 * extracts that style's section properties and images. The constructor loads the library as a data
 * file, writes the style's INI resource to a temporary file so the Win32 private-profile readers
 * can parse it, and copies every recognized section into a ThemeSectionCollection. Image-valued
 * properties are loaded from the library as bitmaps, saved as PNG and stored base64-encoded in a
 * ThemeBase64ImageCollection, under the same mangled name the property keeps. The temp file and
 * the library handle are both released before the constructor returns, so the collections are the
 * only output. The three collection classes share one design: a case-insensitive Hashtable for
 * lookup plus an ArrayList that records insertion order for index access.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;
using TelsaNex.VisualStyles.Interop;

namespace TelsaNex.VisualStyles
{
    #region .NET MSSTYLES ENGINE
    /// <summary>
    /// Parsed result of one visual style. All parsing happens in the constructor, and by the time
    /// it returns the native library has been freed, so only the managed collections and the
    /// VisualStyleInfo remain.
    /// </summary>
    internal sealed class MSStylesFile : IVisualStyleSchema, IDisposable
    {
        /// <summary>
        /// Version returns this for every style, whatever the library's own text says; the version
        /// read from THEMES_INI goes to VisualStyleInfo.SkinVersion instead.
        /// </summary>
        private const string DEFAULT_FILE_VERSION = "1.0.0";
        /// <summary>
        /// Size in characters of the buffers handed to the private-profile readers. A result of
        /// MAX_BUFFER - 2 is treated as truncated data (see GetThemeSection).
        /// </summary>
        private const int    MAX_BUFFER           = 0x7FFF;  

        #region  INTERNAL ENUMERATIONS
        /// <summary>
        /// Tags the kind of THEMES_INI line being read in GetThemeInfo. It is recomputed from each
        /// line's prefix, so it never carries over from one line to the next.
        /// </summary>
        internal enum ParseState
        {
            StateNone = 0,
            StateDisplayName,
            StateAuthor,
            StateUrl,
            StateDescription,
            StateVersion,
            StateFile,
            StateColorSchemes,
            StateSizes
        }
        #endregion
        #region PRIVATE MEMBERS

        private ThemeSectionCollection      _sections;                  // msstyles global sections 
        /// <summary>
        /// Shared by all sections, so an image named by several properties is loaded and encoded
        /// only once.
        /// </summary>
        private ThemeBase64ImageCollection  _images;                    // msstyles base64 image collection
        private VisualStyleInfo             _styleInfo;                 // visual style information
        private bool                        _disposed;                  // has dispose been called
        /// <summary>
        /// Valid only while CreateSchema runs. That method frees it in its finally block and does
        /// not reset it, so afterwards it holds a freed handle.
        /// </summary>
        private IntPtr                      _fileInstance;              // instance handle to module that contains msstyles resources to be parsed
        
        #endregion
        #region CTOR

        /// <summary>
        /// Being private, it leaves the constructor taking a VisualStyleInfo as the only way to
        /// build an instance from outside.
        /// </summary>
        private MSStylesFile()
        {
        }

        /// <summary>
        /// Parses at once. Any failure in CreateSchema, such as a missing file, INI resource or
        /// image resource, propagates out of the constructor and leaves no usable instance.
        /// </summary>
        public MSStylesFile(VisualStyleInfo styleInfo)
        {
            _styleInfo               = styleInfo;
            _sections                = new ThemeSectionCollection();
            _images                  = new ThemeBase64ImageCollection();
            this.CreateSchema(styleInfo);
        }

        #endregion 

        #region  PROPERTIES
        /// <summary>
        /// File name without folder or extension, e.g. "Sample.msstyles" gives "Sample".
        /// </summary>
        public string Name
        {
            [System.Diagnostics.DebuggerStepThrough]
            get{return Path.GetFileNameWithoutExtension(_styleInfo.FileName);}
        }

        public string Version
        {
            [System.Diagnostics.DebuggerStepThrough]
            get{return DEFAULT_FILE_VERSION;}
        }

        public VisualStyleInfo Information
        {
            [System.Diagnostics.DebuggerStepThrough]
            get{return _styleInfo;}
        }

        public ThemeSectionCollection Sections
        {
            [System.Diagnostics.DebuggerStepThrough]
            get{return _sections;}
        }

        public ThemeBase64ImageCollection Images
        {
            [System.Diagnostics.DebuggerStepThrough]
            get{return _images;}
        }

        #endregion

        #region IDISPOSABLE
        /// <summary>
        /// Empties and drops the collections. The native library was already freed during
        /// construction, so no unmanaged state is left to release here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal void Dispose(bool disposing)
        {
            // Only the disposing path does any work, and _disposed turns repeat calls into no-ops.
            // The finalizer's call with false changes nothing.
            if(disposing && !_disposed)
            {
                // Clearing affects any caller still holding these collections from Sections or
                // Images: they become empty, not just unreferenced by this object.
                if(_images != null)   { _images.Clear();    }
                if(_sections != null) { _sections.Clear();  }

                _images          = null;
                _sections        = null;
                _styleInfo       = null;

                _disposed = true;
            }
        }

        ~MSStylesFile()
        {
            Dispose(false);
        }
        #endregion

        #region  STATIC


        /// <summary>
        /// The MSStylesFile is disposed as soon as the VisualStyleFile constructor returns. Any
        /// reference to its Sections or Images collections kept past that point sees them emptied.
        /// </summary>
        public static VisualStyleFile ToFile(VisualStyleInfo info)
        {
            using(MSStylesFile file = new MSStylesFile(info))
            {
                return  new VisualStyleFile(file);
            }
        }
        
        /// <summary>
        /// Parses immediately like the constructor. The caller owns the result and is responsible
        /// for disposing it.
        /// </summary>
        public static MSStylesFile FromStyle(VisualStyleInfo info)
        {
            return new MSStylesFile(info);
        }
        #endregion
        #region PRIVATE METHODS

        /// <summary>
        /// The order of steps matters: the library must be loaded first, because CreateThemeINI and
        /// GetThemeBitmap both read from _fileInstance. The finally block then deletes the temp INI
        /// and frees the library on success or failure alike.
        /// </summary>
        private void CreateSchema(VisualStyleInfo styleInfo)
        {
            // make sure library is still there
            if(!File.Exists(styleInfo.FileName))
            {
                throw new FileNotFoundException(string.Format("Unable to locate visual style file ({0})", styleInfo.FileName));
            }

            // Declared outside the try so that finally can tell whether the temp file exists. A
            // throw inside CreateThemeINI leaves it null, and nothing is deleted.
            string iniFile = null;

            // load msstyles resource library into our process space so that it can be queried
            _fileInstance = NativeMethods.LoadLibraryExW(styleInfo.FileName, IntPtr.Zero, NativeMethods.LOAD_LIBRARY_AS_DATAFILE);
            // A load failure throws before the try, so FreeLibrary in finally is reached only with
            // a loaded handle.
            if(_fileInstance == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Unable to load visual style DLL library");
            }
            
            try
            {
                // first create a local physical version of the active msstyles theme ini
                iniFile = CreateThemeINI(styleInfo.ININame);

                // the theme ini is a specially formatted by-line separated Win3.1 style ini file
                // we crack it to get at the section names (class names actual class properties) 
                // an example of a section would be[WINDOW], [TOOLBAR] the logic here cracks the file by-line 
                // so that it's data and the msstyle resource image data can be mapped to the VisualStyleInfo registry class. 
                string[] sections = GetThemeSectionNames(iniFile);
                
                // The section-name reader returns names separated by nulls and ending with one, so
                // the last array element is an empty string. That element matches no prefix below
                // and is skipped.
                for(int i=0; i<sections.Length; i++)
                {
                    // UPPERCASE all sections since VSR store them in UPPER
                    string section = sections[i].ToUpperInvariant();
                    
                    // GLOBALS and SYSMETRICS are stored whole under their upper-cased name,
                    // without the control-prefix filter.
                    if(section == "GLOBALS")
                    {
                        _sections.Add(section, GetThemeProperties(iniFile, sections[i]));
                        continue;
                    }

                    if(section == "SYSMETRICS")
                    {
                        _sections.Add(section, GetThemeProperties(iniFile, sections[i]));
                        continue;
                    }
                    
                    // Stays null for sections whose name starts with none of the listed prefixes,
                    // so those sections are dropped. Matching is by prefix, so a name such as
                    // BUTTON.X is accepted, and TAB accepts any name beginning with those three
                    // letters.
                    ThemePropertyCollection themeClasses = null;
                    
                    if(section.StartsWith("BUTTON", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("COMBOBOX", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("EDIT", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("LISTBOX", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("SCROLLBAR", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("SPIN", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("TOOLBAR", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("STATUS", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("LISTVIEW", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("TREEVIEW", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("HEADER", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("PROGRESS", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("TAB", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("TRACKBAR", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("TOOLTIP", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }
                    else if(section.StartsWith("WINDOW", StringComparison.OrdinalIgnoreCase))
                    {
                        themeClasses = this.GetThemeProperties(iniFile, sections[i]);
                    }

                    if(themeClasses != null)
                    {
                        // Hashtable.Add throws on a repeated key, and keys are compared ignoring
                        // case. Two sections whose names differ only in case would therefore end
                        // the parse with an exception.
                        _sections.Add(section, themeClasses);
                    }
                }
            }
            finally
            {
                // delete theme INI
                if(iniFile != null) {File.Delete(iniFile);}
                
                // Freed even on success: every image is already encoded to base64 by now, so
                // nothing later reads from the library.
                NativeMethods.FreeLibrary(_fileInstance);
            }
        }

        #endregion
        #region VISUALSTYLE SCHEMA
        /// <summary>
        /// Lists the styles one .msstyles library offers. It reads the THEMES_INI text resource
        /// line by line, and each [File.X] entry whose X_INI resource exists becomes one
        /// VisualStyleInfo. That entry captures the header values seen so far, and the ColorSchemes
        /// and Sizes lines after it are attached to it.
        /// </summary>
        public static VisualStyleInfo[] GetThemeInfo(string fileName)
        {
            ArrayList visualStyles = new ArrayList();
            IntPtr   instance     = IntPtr.Zero;
            
            try
            {
                //
                // Load resource library
                //
                
                instance = NativeMethods.LoadLibraryExW(fileName, IntPtr.Zero, NativeMethods.LOAD_LIBRARY_AS_DATAFILE);
                if(instance == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Unable to load visual style library");
                }              

                //
                // Locate theme information resource
                //
                
                IntPtr handle = NativeMethods.FindResourceW(instance, "THEMES_INI", "TEXTFILE");
                // THEMES_INI of type TEXTFILE is the index resource. If it is missing, a plain
                // Exception is thrown, and finally still frees the library.
                if(handle == IntPtr.Zero)
                {
                    throw new Exception("THEMES.INI not found");
                }
                
                //
                // Load file into memory
                //
                
                byte[] buffer = GetResourceData(instance, handle);

                using(Stream stream = new MemoryStream(buffer))
                {
                    // The resource bytes are decoded as UTF-16 (Encoding.Unicode). This
                    // StreamReader constructor still honors a byte-order mark if one is present.
                    using(StreamReader reader = new StreamReader(stream, System.Text.Encoding.Unicode))
                    {
                        // Header values start at these defaults and are never reset. Each style
                        // entry therefore gets the most recently read values, including ones read
                        // before an earlier [File.] entry.
                        ParseState  state       = ParseState.StateNone;
                        VisualStyleInfo     vsinfo      = null;
                        string      displayName = "Skin";
                        string      author      = "TelsaNex";
                        string      description = "";
                        string      line        = "";
                        string      name        = "";
                        string      url         = "";
                        string      version     = "";

                        #region THEMEINFO PARSE LOOP

                        // Keys are recognized by prefix, ignoring case, so any line that merely
                        // begins with a key word, such as "VersionInfo=", is treated as that key.
                        while((line = reader.ReadLine()) != null)
                        {
                            
                            // DisplayName is taken only while it is still the default, so the
                            // first DisplayName line wins and later ones fall through to
                            // StateNone. A display name that is literally "Skin" leaves the slot
                            // open for the next one.
                            if(displayName == "Skin" && line.StartsWith("DisplayName", StringComparison.OrdinalIgnoreCase))
                            {
                                state = ParseState.StateDisplayName;
                            }
                            else if(line.StartsWith("Author", StringComparison.OrdinalIgnoreCase))
                            {
                                state = ParseState.StateAuthor;
                            }
                            else if(line.StartsWith("URL", StringComparison.OrdinalIgnoreCase))
                            {
                                state = ParseState.StateUrl;
                            }
                            else if(line.StartsWith("Description", StringComparison.OrdinalIgnoreCase))
                            {
                                state = ParseState.StateDescription;
                            }
                            else if(line.StartsWith("Version", StringComparison.OrdinalIgnoreCase))
                            {
                                state = ParseState.StateVersion;
                            }
                            else if(line.StartsWith("[File.", StringComparison.OrdinalIgnoreCase))
                            {
                                state = ParseState.StateFile;
                            }
                            else if(line.StartsWith("ColorSchemes", StringComparison.OrdinalIgnoreCase))
                            {
                                state = ParseState.StateColorSchemes;
                            }
                            else if(line.StartsWith("Sizes", StringComparison.OrdinalIgnoreCase))
                            {
                                state = ParseState.StateSizes;
                            }
                            else
                            {
                                state = ParseState.StateNone;
                            }

                            switch(state)
                            {
                                case ParseState.StateDisplayName:
                                    // The value is the text after the first '=', trimmed:
                                    // "DisplayName = Sample Style" gives "Sample Style". With no
                                    // '=', IndexOf returns -1 and the whole trimmed line is taken.
                                    displayName = line.Substring(line.IndexOf('=') + 1).Trim();                                                                                 
                                    break;
                                case ParseState.StateAuthor:
                                    author = line.Substring(line.IndexOf('=') + 1).Trim();                                    
                                    break;
                                case ParseState.StateUrl:
                                    url = line.Substring(line.IndexOf('=') + 1).Trim();                                    
                                    break;
                                case ParseState.StateVersion:
                                    version = line.Substring(line.IndexOf('=') + 1).Trim();                                    
                                    break;
                                case ParseState.StateDescription:
                                    description = line.Substring(line.IndexOf('=') + 1).Trim();                                                                                                             
                                    break;
                                case ParseState.StateFile:
                                    // Strips the 6-character "[File." prefix and the closing ']':
                                    // "[File.Normal]" has length 13, so Substring(6, 6) gives
                                    // "Normal", and the resource name becomes "NORMAL_INI".
                                    name = line.Substring(6, line.Length - (6 + 1)).ToUpperInvariant() + "_INI";

                                    // see if the theme file exists within this msstyles library
                                    if(NativeMethods.FindResourceW(instance, name, "TEXTFILE") != IntPtr.Zero)
                                    {
                                        // Each matching entry gets a fresh VisualStyleInfo holding
                                        // copies of the current header values. ColorSchemes and
                                        // Sizes lines that follow are written onto this object
                                        // through vsinfo.
                                        vsinfo = new VisualStyleInfo(fileName);
                                        vsinfo.DisplayName = string.Copy(displayName);
                                        vsinfo.Description = string.Copy(description);
                                        vsinfo.Author      = string.Copy(author);
                                        vsinfo.URL         = string.Copy(url);

                                        // An empty version leaves SkinVersion at whatever default
                                        // VisualStyleInfo has.
                                        if(version != "")
                                        {
                                            vsinfo.SkinVersion = string.Copy(version);
                                        }
                                        
                                        vsinfo.ININame = string.Copy(name);
                                        visualStyles.Add(vsinfo);
                                    }
                                    else
                                    {
                                        // A [File.] entry with no matching resource clears vsinfo.
                                        // Its following ColorSchemes and Sizes lines are then
                                        // ignored rather than overwriting the previous style.
                                        vsinfo = null;
                                    }
                                    break;
                                case ParseState.StateColorSchemes:                                    
                                    if(vsinfo != null)
                                    {
                                        vsinfo.ColorScheme = line.Substring(line.IndexOf('=') + 1).Trim();    
                                    }
                                    break;
                                case ParseState.StateSizes:
                                    if(vsinfo != null)
                                    {
                                        // Enum.Parse ignores case here but throws
                                        // ArgumentException for a name that is not a FontSize
                                        // member. That ends the whole scan, and finally still
                                        // frees the library.
                                        vsinfo.Size = (FontSize)Enum.Parse(typeof(FontSize), line.Substring(line.IndexOf('=') + 1).Trim(), true); 
                                    }                                    
                                    break;
                            }
                        }     
                           
                        #endregion
                    }
                }
            }            
            finally
            {
                // instance stays IntPtr.Zero when LoadLibraryExW failed, so only a loaded library
                // is freed.
                if(instance != IntPtr.Zero) 
                {
                    NativeMethods.FreeLibrary(instance);
                }
            }

            // Styles come back in the order their [File.] entries appear. An index with no
            // matching resources yields an empty array.
            return (VisualStyleInfo[])visualStyles.ToArray(typeof(VisualStyleInfo));            
        }
        #endregion
        #region MSSTYLES SUPPORT

        /// <summary>
        /// The private-profile readers work only on a file path, so the style's INI resource is
        /// copied byte for byte to a temp file, whose path is returned. CreateSchema deletes that
        /// file in its finally block.
        /// </summary>
        private string CreateThemeINI(string ININame)
        {
            // locate the theme ini resource
            IntPtr handle = NativeMethods.FindResourceW(_fileInstance, ININame, "TEXTFILE");    
            if(handle == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Unable to load Visual Style THEME.INI");
            }
            byte[] iniData = GetResourceData(_fileInstance, handle);
            // The temp path and the fallback both end in a separator, so plain concatenation gives
            // a path such as <temp>\NORMAL_INI.INI. File.Create overwrites an existing file of
            // that name.
            string iniFile = GetTempFolderPath() + ININame + ".INI";
            
            // create physical representation on the active MSSTYLES theme ini as a temporary file..
            using(FileStream stream = File.Create(iniFile))
            {
                stream.Write(iniData, 0, iniData.Length);
                stream.Flush();
            }
            return iniFile;
        }

        /// <summary>
        /// Reads one section's key=value lines into a collection. As a side effect, it loads and
        /// encodes each image the section names into _images. A section that is empty or too large
        /// yields an empty collection.
        /// </summary>
        private ThemePropertyCollection GetThemeProperties(string iniFileName, string section)
        {
            ThemePropertyCollection properties = new ThemePropertyCollection();
            string[] lines = this.GetThemeSection(iniFileName, section);

            if(lines != null)
            {
                string[] parts = null;
                string name, value;
                
                // The section string ends with a null separator, so the last split element is
                // empty; stopping at Length-1 skips it.
                for(int j=0;j<lines.Length-1;j++)
                {
                    // parts[1] is the text after the first '=', up to any second '='.
                    parts = lines[j].Split('=');
                    name  = parts[0].Trim();
                    value = parts[1].Trim();
                    // Drops an inline comment starting at ';', e.g. "Left;note" becomes "Left".
                    int start = value.IndexOf(';');
                    if(start >= 0)
                    {
                        value = value.Substring(0, start);
                    }
                    
                    switch(name.ToUpperInvariant())
                    {
                        case "IMAGEFILE":
                        case "IMAGEFILE1":
                        case "IMAGEFILE2":
                        case "IMAGEFILE3":
                        case "IMAGEFILE4":
                        case "IMAGEFILE5":
                        case "STOCKIMAGEFILE":
                        case "GLYPHIMAGEFILE":
                            // Image paths are mangled into the resource names used inside the
                            // library: "Blue\Button.bmp" becomes "Blue_Button_bmp".
                            value = value.Replace('\\', '_');
                            value = value.Replace('.', '_');

                            // _images is shared by all sections and compares names ignoring case,
                            // so a name already encoded by an earlier property is not loaded
                            // again.
                            if(!_images.Contains(value))
                            {
                                using(Bitmap bitmap = this.GetThemeBitmap(value))
                                {
                                    using(MemoryStream stream = new MemoryStream())
                                    {
                                        // save image as png
                                        bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                                        
                                        string base64 = Convert.ToBase64String(stream.ToArray());
                                        _images.Add(value, base64);
                                    }
                                }
                            }             
                            break;
                    }
                    // The indexer appends a new name or replaces the value of an existing one, so
                    // a repeated key keeps its first position and its last value. Image properties
                    // keep the mangled name, which is their key in Images.
                    properties[name] = value;
                }
            }

            return properties;
        }

        /// <summary>
        /// Returns the section's raw "key=value" lines, or null when the section is empty or
        /// missing or its data did not fit in the buffer.
        /// </summary>
        private string[] GetThemeSection(string iniFileName, string section)
        {
            char[] buffer     = new char[MAX_BUFFER];
            int    bufferSize = NativeMethods.GetPrivateProfileSectionW(section, buffer, MAX_BUFFER, iniFileName);
            
            // When the data does not fit, the reader returns the buffer size minus two. With a
            // 0x7FFF buffer, a result of 0x7FFD therefore means truncated output, and it is
            // treated like no data.
            if(bufferSize == (MAX_BUFFER -2) || bufferSize == 0)
            {
                return null;
            }

            // The returned count excludes the final terminator, so the string ends with one '\0',
            // and Split yields a trailing empty element.
            string joinedStrings = new string(buffer, 0, bufferSize);
            return joinedStrings.Split('\0');                                 
        }

        /// <summary>
        /// Same buffer and truncation rules as GetThemeSection, applied to the list of section
        /// names; the result also ends with an empty element.
        /// </summary>
        private string[] GetThemeSectionNames(string iniFileName)
        {
            char[] buffer     = new char[MAX_BUFFER];
            int    bufferSize = NativeMethods.GetPrivateProfileSectionNamesW(buffer, MAX_BUFFER, iniFileName);
            
            if(bufferSize == (MAX_BUFFER -2) || bufferSize == 0)
            {
                return null;
            }

            string joinedStrings = new string(buffer, 0, bufferSize);
            return joinedStrings.Split('\0');                                 
        }

        /// <summary>
        /// Loads a bitmap resource by its mangled name and returns a managed copy, so the GDI
        /// handle can be deleted before returning.
        /// </summary>
        private Bitmap GetThemeBitmap(string imageName)   
        {        
            Bitmap   image   = null;
            // LR_CREATEDIBSECTION makes the handle a DIB section, and that is what gives the
            // BITMAP read below a usable bmBits pointer to the pixels.
            IntPtr   handle  = NativeMethods.LoadImageW(_fileInstance, imageName, NativeMethods.IMAGE_BITMAP, 0, 0, NativeMethods.LR_CREATEDIBSECTION);
            
            // A missing image throws a plain Exception, which aborts CreateSchema. Its finally
            // block still deletes the temp INI and frees the library.
            if(handle == IntPtr.Zero)
            {
                throw new Exception(string.Format("Unable to load msstyles image {0} Win32Error={1}", imageName, Marshal.GetLastWin32Error()));
            }

            try
            {
                // determine what kind of image we've loaded
                NativeMethods.BITMAP bmi = new NativeMethods.BITMAP();
                NativeMethods.GetObjectW(handle, Marshal.SizeOf(typeof(NativeMethods.BITMAP)), ref bmi);

                // FromHbitmap drops alpha, so only bitmaps below 32 bits use it. 32-bit ones are
                // wrapped directly from their pixel memory, which keeps the alpha channel.
                if(bmi.bmBitsPixel != 32)
                {
                    image = Image.FromHbitmap(handle);
                }
                else
                {
                    // 32-bit Bitmap; 
                    // copy the native (unmanaged) section into a managed bitmap before DeleteObject frees it,
                    // and flip it vertically since the section is stored bottom-up
                    using(Bitmap section = new Bitmap(bmi.bmWidth, bmi.bmHeight, (bmi.bmWidth * 4), PixelFormat.Format32bppPArgb, bmi.bmBits))
                        image = section.Clone(new Rectangle(0, 0, bmi.bmWidth, bmi.bmHeight), PixelFormat.Format32bppPArgb);
                    // Rotating by 180 degrees and then mirroring horizontally amounts to a
                    // vertical flip only, which turns the bottom-up rows the right way up.
                    image.RotateFlip(RotateFlipType.Rotate180FlipX);
                }
            }
            finally
            {
                // Runs on both paths; each branch has already copied the pixels into managed
                // memory.
                NativeMethods.DeleteObject(handle);
            }    
            
            return image;
        }
      

        /// <summary>
        /// Copies a found resource's bytes into a new managed array. It throws Win32Exception if
        /// the resource cannot be loaded or locked, and FreeResource runs in either case.
        /// </summary>
        private static byte[] GetResourceData(IntPtr instance, IntPtr handle)
        {
            // get the resource
            IntPtr resourceHandle = NativeMethods.LoadResource(instance, handle);
            if(resourceHandle == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Unable to load visual style resource data");
            }
        
            try
            {
                // get its size
                int size = NativeMethods.SizeofResource(instance, handle);

                // get its read only data
                IntPtr resourceData = NativeMethods.LockResource(resourceHandle);
                if(resourceData == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Unable to lock visual style resource data");
                }

                // create a managed data block and pin it, then copy the data
                byte[]      data = new byte[size];
                // The pin is released right after the copy, and the returned array is an ordinary
                // managed array.
                GCHandle    ptr  = GCHandle.Alloc(data, GCHandleType.Pinned);
                Marshal.Copy(resourceData, data, 0, size);
                ptr.Free();

                return data;
            }
            finally
            { 
                // free the loaded resource
                NativeMethods.FreeResource(resourceHandle);
            }
        }

        /// <summary>
        /// Returns a directory path ending in a separator: the system temp path, or the current
        /// directory if GetTempPath throws or returns an empty string.
        /// </summary>
        private string GetTempFolderPath()
        {
            string tmpFolder = "";

            try
            {
                tmpFolder = Path.GetTempPath();
            }
            catch{}
            finally
            {
                if(tmpFolder == "")
                {
                    tmpFolder = Environment.CurrentDirectory + Path.DirectorySeparatorChar;
                }
            }
            
            return tmpFolder;
        }
        #endregion
    }
    #endregion

    #region SECTION COLLECTION
    /// <summary>
    /// Ordered map from section name to its ThemePropertyCollection. The Hashtable gives lookup
    /// ignoring case, and _names keeps insertion order, so this[int], GetName and Names follow the
    /// order of the file.
    /// </summary>
    internal sealed class ThemeSectionCollection : ICollection, IEnumerable, ICloneable
    {
        private Hashtable _elements;
        private ArrayList _names;
        
        /// <summary>
        /// Used by Clone. Both clones are shallow, so the copy shares the same
        /// ThemePropertyCollection objects as the source.
        /// </summary>
        private ThemeSectionCollection(ThemeSectionCollection source)
        {
            _elements = (Hashtable)source._elements.Clone();
            _names    = (ArrayList)source._names.Clone();
        }

        public ThemeSectionCollection()
        {
            // Keys compare ignoring case, so this["button"] finds a section stored as "BUTTON".
            _elements = new Hashtable(StringComparer.OrdinalIgnoreCase);
            _names    = new ArrayList();
        }

        public bool IsSynchronized
        {
            get {return false;}
        }

        public int Count
        {
            get {return _elements.Count;}
        }

        /// <summary>
        /// Copies only the property collections, and in Hashtable order rather than insertion
        /// order.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            _elements.Values.CopyTo(array, index);
        }
       
        public object SyncRoot
        {
            // Together with IsSynchronized returning false, no lock object is offered; callers
            // must synchronize access on their own.
            get {return null;}
        }

        /// <summary>
        /// Yields DictionaryEntry items in hash order; use this[int] or GetName to walk the
        /// sections in insertion order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        public object Clone()
        {
            return new ThemeSectionCollection(this);
        }

        public ThemePropertyCollection this[string section]
        {
            get {return (ThemePropertyCollection)_elements[section];}
        }

        public ThemePropertyCollection this[int index]
        {
            get {return (ThemePropertyCollection)_elements[_names[index]];}
        }

        public string GetName(int index)
        {
            return (string)_names[index];
        }

        /// <summary>
        /// Returns the same value as GetName.
        /// </summary>
        public string GetKey(int index)
        {
            return (String)_names[index];
        }        

        /// <summary>
        /// Hashtable.Add throws on a duplicate before the name is appended, so _elements and _names
        /// stay in step.
        /// </summary>
        public void Add(string section, ThemePropertyCollection properties)
        {
            _elements.Add(section, properties);
            _names.Add((section));
        }

        public bool Contains(string section)
        {
            return _elements.ContainsKey(section);
        }

        /// <summary>
        /// Removes the first name in the order that matches ignoring case. An unknown name changes
        /// nothing.
        /// </summary>
        public void Remove(string section)
        {
            _elements.Remove(section);

            for (int i = 0; i < _names.Count; i++)
            {
                if (_names[i] != null && String.Compare(section, (String)_names[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _names.RemoveAt(i);
                    return;
                }
            }
        }

        public void Remove(int index)
        {
            _elements.Remove(_names[index]);
            _names.RemoveAt(index);
        }

        internal void Clear()
        {
            _elements.Clear();
            _names.Clear();
        }

        /// <summary>
        /// Exposes the live ArrayList in insertion order. Changes made through it bypass the
        /// Hashtable.
        /// </summary>
        public ICollection Names
        {
            get { return _names; }
        }        
    }
    #endregion

    #region  INTERNAL PROPERTY COLLECTION
    /// <summary>
    /// Ordered map from property name to its string value, with the same Hashtable-plus-ArrayList
    /// layout and rules as ThemeSectionCollection. It adds setters that insert or replace a value.
    /// </summary>
    internal sealed class ThemePropertyCollection : ICollection, IEnumerable, ICloneable
    {
        private Hashtable _elements;
        private ArrayList _names;

        private ThemePropertyCollection(ThemePropertyCollection source)
        {
            _elements = (Hashtable)source._elements.Clone();
            _names    = (ArrayList)source._names.Clone();    
        }

        public ThemePropertyCollection()
        {
            _elements = new Hashtable(StringComparer.OrdinalIgnoreCase);
            _names    = new ArrayList();
        }

        public bool IsSynchronized
        {
            get {return false;}
        }

        public int Count
        {
            get {return _elements.Count;}
        }

        public void CopyTo(Array array, int index)
        {
            _elements.Values.CopyTo(array, index);
        }
       
        public object SyncRoot
        {
            get {return null;}
        }

        public IEnumerator GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        public object Clone()
        {
            return new ThemePropertyCollection(this);
        }

        public string this[string name]
        {
            get {return (String)_elements[name];}
            // Replacing a value keeps the name's place in the order; an unknown name is appended
            // at the end.
            set 
            {
                if (_elements.ContainsKey(name))
                {
                    _elements[name] = value;
                }
                else
                {
                    this.Add(name, value);
                }
            }
        }

        public string this[int index]
        {
            get {return (String)_elements[_names[index]];}
            // For an existing name, the value is replaced in place. An index outside _names throws
            // ArgumentOutOfRangeException before any change is made.
            set 
            {
                if (_elements.ContainsKey(_names[index]))
                {
                    _elements[_names[index]] = value;
                }
                else
                {
                    this.Add((string)_names[index], value);
                }
            }
        }

        public string GetKey(int index)
        {
            return (String)_names[index];
        }        

        public string GetName(int index)
        {
            return (string)_names[index];
        }

        public void Add(string name, string value)
        {
            _elements.Add(name, value);
            _names.Add(name);
        }

        public void Remove(string name)
        {
            _elements.Remove(name);

            for (int i = 0; i < _names.Count; i++)
            {
                if (_names[i] != null && String.Compare(name, (String)_names[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _names.RemoveAt(i);
                    return;
                }
            }
        }

        public void Remove(int index)
        {
            _elements.Remove(_names[index]);
            _names.RemoveAt(index);
        }

        public bool Contains(string name)
        {
            return _elements.ContainsKey(name);
        }

        internal void Clear()
        {
            _elements.Clear();
            _names.Clear();
        }

        public ICollection Names
        {
            get { return _names; }
        }        
    }
    #endregion

    #region  INTERNAL ARRANGMENT COLLECTION
    /// <summary>
    /// Ordered map from mangled image name to a base64 PNG string, filled by GetThemeProperties. It
    /// has the same lookup, ordering and cloning rules as the other two collections.
    /// </summary>
    internal sealed class ThemeBase64ImageCollection : ICollection, IEnumerable, ICloneable
    {
        private Hashtable _elements;
        private ArrayList _names;

        private ThemeBase64ImageCollection(ThemeBase64ImageCollection source)
        {
            _elements = (Hashtable)source._elements.Clone();
            _names    = (ArrayList)source._names.Clone();    
        }

        public ThemeBase64ImageCollection()
        {
            _elements = new Hashtable(StringComparer.OrdinalIgnoreCase);
            _names    = new ArrayList();
        }

        public bool IsSynchronized
        {
            get {return false;}
        }

        public int Count
        {
            get {return _elements.Count;}
        }

        public void CopyTo(Array array, int index)
        {
            _elements.Values.CopyTo(array, index);
        }
       
        public object SyncRoot
        {
            get {return null;}
        }

        public IEnumerator GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        public object Clone()
        {
            return new ThemeBase64ImageCollection(this);
        }

        public string this[string name]
        {
            get {return (String)_elements[name];}
            set 
            {
                if (_elements.ContainsKey(name))
                {
                    _elements[name] = value;
                }
                else
                {
                    this.Add(name, value);
                }
            }
        }

        public string this[int index]
        {
            get {return (String)_elements[_names[index]];}
            set 
            {
                if (_elements.ContainsKey(_names[index]))
                {
                    _elements[_names[index]] = value;
                }
                else
                {
                    this.Add((string)_names[index], value);
                }
            }
        }

        public string GetKey(int index)
        {
            return (String)_names[index];
        }        

        public string GetName(int index)
        {
            return (string)_names[index];
        }

        /// <summary>
        /// Throws on a name already present, ignoring case, and appends the name to the order
        /// otherwise.
        /// </summary>
        public void Add(string name, string base64Image)
        {
            _elements.Add(name, base64Image);
            _names.Add(name);
        }

        public void Remove(string name)
        {
            _elements.Remove(name);

            for (int i = 0; i < _names.Count; i++)
            {
                if (_names[i] != null && String.Compare(name, (String)_names[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _names.RemoveAt(i);
                    return;
                }
            }
        }
        
        // Rename resource within collection
        public void Rename(string oldName, string newName)
        {
            // Only an entry with a non-null value is renamed, and the renamed entry moves to the
            // end of the order. If newName is already present, the Add call throws after oldName
            // has been removed.
            object obj = _elements[oldName];
            if(obj != null)
            {
                this.Remove(oldName);
                _elements.Add(newName, obj);
                _names.Add(newName);
            }
        }
        public bool Contains(string name)
        {
            return _elements.ContainsKey(name);
        }

        public void Clear()
        {
            _elements.Clear();
            _names.Clear();
        }

        public ICollection Names
        {
            get { return _names; }
        }         
    }    
    #endregion 
}
