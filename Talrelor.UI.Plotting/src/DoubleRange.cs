using System;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// A range of doubles from From to To. It is a value type, so a copy can be changed without
    /// touching the original. From may be larger than To (Width is then negative); Min and Max
    /// always give the sorted bounds. A range with a NaN bound is empty.
    /// </summary>
    public struct DoubleRange
    {
        public DoubleRange(double from, double to)
        {
            From = from;
            To = to;
        }

        public double From { get; set; }

        public double To { get; set; }

        public double Min
        {
            get { return Math.Min(From, To); }
        }

        public double Max
        {
            get { return Math.Max(From, To); }
        }

        /// <summary>
        /// To minus From, so it keeps the sign of the direction.
        /// </summary>
        public double Width
        {
            get { return To - From; }
        }

        public double AbsWidth
        {
            get { return Math.Abs(Width); }
        }

        public bool IsEmpty
        {
            get { return double.IsNaN(From) || double.IsNaN(To); }
        }

        public static DoubleRange Empty
        {
            get { return new DoubleRange(double.NaN, double.NaN); }
        }

        /// <summary>
        /// The same range with From and To swapped.
        /// </summary>
        public DoubleRange Inverse
        {
            get { return new DoubleRange(To, From); }
        }

        /// <summary>
        /// Both bounds count as inside, whatever the direction of the range.
        /// </summary>
        public bool Contains(double value)
        {
            return !IsEmpty && value >= Min && value <= Max;
        }

        public bool Contains(DoubleRange range)
        {
            return !range.IsEmpty && Contains(range.From) && Contains(range.To);
        }

        /// <summary>
        /// Ranges that only touch at one bound count as intersecting.
        /// </summary>
        public bool IntersectsWith(DoubleRange range)
        {
            return !IsEmpty && !range.IsEmpty && range.Min <= Max && range.Max >= Min;
        }

        /// <summary>
        /// Cuts this range down to the part it shares with range, keeping its direction. Without a
        /// common part it becomes Empty.
        /// </summary>
        public void Intersect(DoubleRange range)
        {
            if (!IntersectsWith(range))
            {
                this = Empty;
                return;
            }

            double min = Math.Max(Min, range.Min);
            double max = Math.Min(Max, range.Max);
            bool ascending = From <= To;
            From = ascending ? min : max;
            To = ascending ? max : min;
        }
    }
}
