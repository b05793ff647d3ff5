using System;

using TelsaNex.Drawing;

namespace TelsaNex.UI
{
    internal enum ScrollBarHitCode
    {
        NoWhere = 0,
        UpLeftArrow,
        DownRightArrow,
        UpLeftTrack,
        DownRightTrack,
        Thumb
    }

    internal enum ScrollBarPart
    {
        UpLeftArrow,
        DownRightArrow,
        UpLeftTrack,
        DownRightTrack,
        Thumb
    }

    internal enum ScrollBarStates
    {
        Normal,
        Hot,
        Pressed,
        Disabled
    }

    [Flags]
    internal enum MouseState
    {
        None = 0,
        Hot = 1,
        Pressed = 2
    }

    /// <summary>
    /// The parts of a scroll bar and its scroll state, as a Win32 scroll bar keeps them: a range
    /// Minimum..Maximum, a page, a position that runs from Minimum to Maximum - Page + 1, two arrows
    /// of ArrowSize at the ends, the track between them and a thumb in the track whose length is the
    /// page's share of the range. H and V lay the same parts out along x or y.
    /// </summary>
    internal abstract class ScrollBarLayout
    {
        /// <summary>
        /// The thumb is never shorter than this many pixels.
        /// </summary>
        public const int MINIMUM_THUMB = 8;

        private readonly bool _vertical;
        private RectangleX _bounds;
        private int _minimum;
        private int _maximum;
        private int _page;
        private int _position;
        private int _thumbPosition;
        private int _arrowSize;

        private RectangleX _upLeftArrow;
        private RectangleX _downRightArrow;
        private RectangleX _upLeftTrack;
        private RectangleX _downRightTrack;
        private RectangleX _track;
        private RectangleX _thumb;

        protected ScrollBarLayout(bool vertical)
        {
            _vertical = vertical;
        }

        public int Minimum { get { return _minimum; } }
        public int Maximum { get { return _maximum; } }
        public int Page { get { return _page; } }
        public int Position { get { return _position; } }

        /// <summary>
        /// The position the thumb stands for: Position, or while the thumb is dragged the position
        /// under it.
        /// </summary>
        public int ThumbPosition { get { return _thumbPosition; } }

        public int ArrowSize
        {
            get { return _arrowSize; }
            set {
                _arrowSize = value;
                PerformLayout(_bounds);
            }
        }

        public RectangleX UpLeftArrow { get { return _upLeftArrow; } }
        public RectangleX DownRightArrow { get { return _downRightArrow; } }
        public RectangleX UpLeftTrack { get { return _upLeftTrack; } }
        public RectangleX DownRightTrack { get { return _downRightTrack; } }
        public RectangleX Track { get { return _track; } }
        public RectangleX Thumb { get { return _thumb; } }

        /// <summary>
        /// Takes a new range, page and position as SetScrollInfo does: the page is cut to the range
        /// and the position to Minimum..Maximum - Page + 1.
        /// </summary>
        public void SetScrollInfo(int min, int max, int pos, int page)
        {
            _minimum = min;
            _maximum = Math.Max(min, max);
            _page = Math.Max(0, Math.Min(page, _maximum - _minimum + 1));
            _position = Math.Max(_minimum, Math.Min(pos, MaximumPosition));
            _thumbPosition = _position;
            PerformLayout(_bounds);
        }

        public void PerformLayout(RectangleX bounds)
        {
            _bounds = bounds;
            int length = Length;
            int arrow = Math.Min(_arrowSize, length / 2);
            _upLeftArrow = Part(0, arrow);
            _downRightArrow = Part(length - arrow, length);
            _track = Part(arrow, length - arrow);
            PlaceThumb(ThumbOffset(_thumbPosition));
        }

        public ScrollBarHitCode HitTest(PointX point)
        {
            if (_upLeftArrow.Contains(point)) {
                return ScrollBarHitCode.UpLeftArrow;
            }
            if (_downRightArrow.Contains(point)) {
                return ScrollBarHitCode.DownRightArrow;
            }
            if (_thumb.Contains(point)) {
                return ScrollBarHitCode.Thumb;
            }
            if (_upLeftTrack.Contains(point)) {
                return ScrollBarHitCode.UpLeftTrack;
            }
            if (_downRightTrack.Contains(point)) {
                return ScrollBarHitCode.DownRightTrack;
            }
            return ScrollBarHitCode.NoWhere;
        }

        /// <summary>
        /// Moves the thumb so that its top-left corner is at the point (kept inside the track) and
        /// sets ThumbPosition to the position it then stands for.
        /// </summary>
        public void ScrollThumb(PointX thumbLocation)
        {
            int free = FreeTrack;
            if (_thumb.IsEmpty || free <= 0) {
                return;
            }
            int offset = (_vertical ? thumbLocation.Y - _track.Top : thumbLocation.X - _track.Left);
            offset = Math.Max(0, Math.Min(offset, free));
            _thumbPosition = _minimum + (int)(((long)offset * (MaximumPosition - _minimum) + free / 2) / free);
            PlaceThumb(offset);
        }

        private int Length
        {
            get { return Math.Max(0, _vertical ? _bounds.Height : _bounds.Width); }
        }

        private int TrackLength
        {
            get { return _vertical ? _track.Height : _track.Width; }
        }

        private int MaximumPosition
        {
            get { return _maximum - Math.Max(_page - 1, 0); }
        }

        /// <summary>
        /// The thumb is the page's share of the track (the arrow size without a page); there is none
        /// when the page covers the whole range or the thumb does not fit.
        /// </summary>
        private int ThumbLength
        {
            get {
                int range = _maximum - _minimum + 1;
                if (_maximum <= _minimum || _page >= range) {
                    return 0;
                }
                int length = (_page == 0 ? _arrowSize : (int)((long)TrackLength * _page / range));
                length = Math.Max(length, MINIMUM_THUMB);
                return (length > TrackLength ? 0 : length);
            }
        }

        private int FreeTrack
        {
            get { return TrackLength - ThumbLength; }
        }

        private int ThumbOffset(int position)
        {
            int positions = MaximumPosition - _minimum;
            return (positions <= 0 ? 0 : (int)((long)(position - _minimum) * FreeTrack / positions));
        }

        private void PlaceThumb(int offset)
        {
            int start = (_vertical ? _track.Top - _bounds.Top : _track.Left - _bounds.Left);
            int end = start + TrackLength;
            int length = ThumbLength;
            if (length == 0) {
                _thumb = RectangleX.Empty;
                _upLeftTrack = Part(start, end);
                _downRightTrack = RectangleX.Empty;
                return;
            }
            _thumb = Part(start + offset, start + offset + length);
            _upLeftTrack = Part(start, start + offset);
            _downRightTrack = Part(start + offset + length, end);
        }

        /// <summary>
        /// The part from offset a to b along the bar, across its whole width.
        /// </summary>
        private RectangleX Part(int a, int b)
        {
            if (_vertical) {
                return new RectangleX(_bounds.Left, _bounds.Top + a, _bounds.Right, _bounds.Top + b);
            }
            return new RectangleX(_bounds.Left + a, _bounds.Top, _bounds.Left + b, _bounds.Bottom);
        }
    }

    internal sealed class HScrollBarLayout : ScrollBarLayout
    {
        public HScrollBarLayout()
            : base(false)
        {
        }
    }

    internal sealed class VScrollBarLayout : ScrollBarLayout
    {
        public VScrollBarLayout()
            : base(true)
        {
        }
    }
}
