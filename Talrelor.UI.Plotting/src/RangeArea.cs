using System.Windows;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// A rectangular area made of an X range (Left to Right) and a Y range (Top to Bottom). The
    /// bounds are kept as given, not sorted: in plot (pixel) coordinates Top is above Bottom, in
    /// data coordinates Top is usually the larger Y value.
    /// </summary>
    public struct RangeArea
    {
        public RangeArea(double left, double top, double right, double bottom)
            : this(new DoubleRange(left, right), new DoubleRange(top, bottom))
        {
        }

        public RangeArea(DoubleRange rangeX, DoubleRange rangeY)
        {
            RangeX = rangeX;
            RangeY = rangeY;
        }

        public DoubleRange RangeX { get; set; }

        public DoubleRange RangeY { get; set; }

        public double Left
        {
            get { return RangeX.From; }
        }

        public double Right
        {
            get { return RangeX.To; }
        }

        public double Top
        {
            get { return RangeY.From; }
        }

        public double Bottom
        {
            get { return RangeY.To; }
        }

        public double Width
        {
            get { return RangeX.Width; }
        }

        public double AbsWidth
        {
            get { return RangeX.AbsWidth; }
        }

        public double AbsHeight
        {
            get { return RangeY.AbsWidth; }
        }

        /// <summary>
        /// Setting it moves Left and Top only; Right and Bottom stay.
        /// </summary>
        public Point TopLeft
        {
            get { return new Point(Left, Top); }
            set
            {
                RangeX = new DoubleRange(value.X, Right);
                RangeY = new DoubleRange(value.Y, Bottom);
            }
        }

        /// <summary>
        /// Setting it moves Right and Bottom only; Left and Top stay.
        /// </summary>
        public Point BottomRight
        {
            get { return new Point(Right, Bottom); }
            set
            {
                RangeX = new DoubleRange(Left, value.X);
                RangeY = new DoubleRange(Top, value.Y);
            }
        }

        /// <summary>
        /// The area as a normalised Rect (positive width and height); Rect.Empty when the area is
        /// empty.
        /// </summary>
        public Rect Rect
        {
            get { return IsEmpty ? Rect.Empty : new Rect(TopLeft, BottomRight); }
        }

        /// <summary>
        /// Works for either orientation of the ranges.
        /// </summary>
        public bool Contains(Point point)
        {
            return RangeX.Contains(point.X) && RangeY.Contains(point.Y);
        }

        public bool IsEmpty
        {
            get { return RangeX.IsEmpty || RangeY.IsEmpty; }
        }

        public static RangeArea Empty
        {
            get { return new RangeArea(DoubleRange.Empty, DoubleRange.Empty); }
        }
    }
}
