using System;

namespace TelsaNex.VisualStyles
{
    /// <summary>
    /// One part of a visual style element; Element is the element's main part.
    /// </summary>
    internal class VisualStylePart : IDisposable
    {
        private VisualStylePart _element;

        public VisualStylePart Element
        {
            get { return _element; }
            set { _element = value; }
        }

        public void Dispose()
        {
            _element = null;
        }
    }
}
