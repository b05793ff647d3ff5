using System;

namespace TelsaNex.VisualStyles
{
    /// <summary>
    /// The font sizes a theme offers (Sizes= in THEMES_INI); a list of them parses as their union.
    /// </summary>
    [Flags]
    internal enum FontSize
    {
        NormalSize      = 1,
        LargeFonts      = 2,
        ExtraLargeFonts = 4
    }

    /// <summary>
    /// One theme of a visual style file, as listed by THEMES_INI: where it is and what it says of
    /// itself.
    /// </summary>
    internal sealed class VisualStyleInfo
    {
        private const string DEFAULT_SKIN_VERSION = "1.0.0";

        private string _fileName;
        private string _iniName;
        private string _displayName;
        private string _description;
        private string _author;
        private string _url;
        private string _skinVersion = DEFAULT_SKIN_VERSION;
        private string _colorScheme;
        private FontSize _size;

        public VisualStyleInfo(string fileName)
        {
            _fileName = fileName;
        }

        public string FileName    { get { return _fileName; } }
        public string ININame     { get { return _iniName; } set { _iniName = value; } }
        public string DisplayName { get { return _displayName; } set { _displayName = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        public string Author      { get { return _author; } set { _author = value; } }
        public string URL         { get { return _url; } set { _url = value; } }
        public string SkinVersion { get { return _skinVersion; } set { _skinVersion = value; } }
        public string ColorScheme { get { return _colorScheme; } set { _colorScheme = value; } }
        public FontSize Size      { get { return _size; } set { _size = value; } }
    }
}
