namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Linear map from RangeFrom onto RangeTo: From goes to From, To goes to To, and values
    /// outside RangeFrom are extrapolated along the same line.
    /// </summary>
    public class LinearTransform : IRangeTransform
    {
        private double factor;

        public LinearTransform()
            : this(new DoubleRange(0.0, 1.0), new DoubleRange(0.0, 1.0))
        {
        }

        public LinearTransform(DoubleRange from, DoubleRange to)
        {
            Init(from, to);
        }

        public LinearTransform(double from1, double from2, double to1, double to2)
        {
            Init(from1, from2, to1, to2);
        }

        public DoubleRange RangeFrom { get; private set; }

        public DoubleRange RangeTo { get; private set; }

        /// <summary>
        /// A RangeFrom of zero width has no slope: every value then goes to RangeTo.From, and
        /// BackTransform gives RangeFrom.From.
        /// </summary>
        public void Init(DoubleRange from, DoubleRange to)
        {
            RangeFrom = from;
            RangeTo = to;
            factor = from.Width == 0.0 ? 0.0 : to.Width / from.Width;
        }

        public void Init(double from1, double from2, double to1, double to2)
        {
            Init(new DoubleRange(from1, from2), new DoubleRange(to1, to2));
        }

        public double Transform(double value)
        {
            return RangeTo.From + (value - RangeFrom.From) * factor;
        }

        public double BackTransform(double value)
        {
            if (factor == 0.0) return RangeFrom.From;
            return RangeFrom.From + (value - RangeTo.From) / factor;
        }
    }
}
