using System;

namespace TelsaNex.VisualStyles
{
    /// <summary>
    /// What a loaded theme holds: its name, version, information, sections and images.
    /// </summary>
    internal interface IVisualStyleSchema
    {
        string Name { get; }
        string Version { get; }
        VisualStyleInfo Information { get; }
        ThemeSectionCollection Sections { get; }
        ThemeBase64ImageCollection Images { get; }
    }

    /// <summary>
    /// A theme kept apart from the file it was read from: the collections are copied, so the
    /// source can be disposed.
    /// </summary>
    internal sealed class VisualStyleFile : IVisualStyleSchema
    {
        private string _name;
        private string _version;
        private VisualStyleInfo _information;
        private ThemeSectionCollection _sections;
        private ThemeBase64ImageCollection _images;

        public VisualStyleFile(IVisualStyleSchema schema)
        {
            _name        = schema.Name;
            _version     = schema.Version;
            _information = schema.Information;
            _sections    = (ThemeSectionCollection)schema.Sections.Clone();
            _images      = (ThemeBase64ImageCollection)schema.Images.Clone();
        }

        public string Name { get { return _name; } }
        public string Version { get { return _version; } }
        public VisualStyleInfo Information { get { return _information; } }
        public ThemeSectionCollection Sections { get { return _sections; } }
        public ThemeBase64ImageCollection Images { get { return _images; } }
    }
}
