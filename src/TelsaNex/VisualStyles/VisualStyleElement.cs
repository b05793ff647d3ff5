/*
 * Ties a main VisualStylePart to optional sub-parts, pointing each part's Element at the main
 * part, and disposes them together. Dispose releases the main part, then each non-null sub-part,
 * then clears the references.
 */
using System;

namespace TelsaNex.VisualStyles
{
    internal sealed class VisualStyleElement : IDisposable
    {
        private VisualStylePart _element;
        private VisualStylePart[] _parts;
        private bool _disposed = false;

        public VisualStyleElement(VisualStylePart element)
        {
            _element = element;
            // The main part's Element refers to itself.
            _element.Element = element;
        }

        public VisualStyleElement(VisualStylePart element, VisualStylePart[] parts)
        {
            _element = element;
            _element.Element = element;
            _parts = parts;

            // Set the element component of all other parts
            for (int i = 0; i < _parts.Length; i++)
            {
                // Both the array and every entry must be non-null here, or this throws.
                _parts[i].Element = _element;
            }
        }

        ~VisualStyleElement()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal void Dispose(bool disposing)
        {
            // The _disposed flag turns repeated Dispose calls into no-ops, and the finalizer's
            // false argument skips all releasing.
            if (disposing && !_disposed)
            {
                Element.Dispose();
                if (_parts != null)
                {
                    for (int i = 0; i < _parts.Length; i++)
                    {
                        if (_parts[i] != null)
                        {
                            _parts[i].Dispose();
                            _parts[i] = null;
                        }
                    }
                }

                _element = null;
                _parts = null;
                _disposed = true;
            }
        }

        public VisualStylePart Element
        {
            get { return _element; }
        }

        /// <summary>
        /// Null when built with the one-argument constructor, and after disposal.
        /// </summary>
        public VisualStylePart[] Parts
        {
            get { return _parts; }
        }
    }
}
