using System;
using System.Collections.Generic;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Makes tickmarks at round values: major tickmarks at a step of 1, 2 or 5 (the
    /// AcceptableDataIntervals) times a power of ten, with minor tickmarks between them.
    /// </summary>
    public class LinearTickmarksGenerator : ITickmarksGenerator
    {
        public LinearTickmarksGenerator()
        {
            Interval = 80.0;
            IntervalSystem = CoordinateSystem.PlotSystem;
            AcceptableDataIntervals = new double[] { 1.0, 2.0, 5.0 };
        }

        /// <summary>
        /// The smallest step between major tickmarks: in pixels for the PlotSystem, in data units
        /// for the DataSystem.
        /// </summary>
        public double Interval { get; set; }

        public CoordinateSystem IntervalSystem { get; set; }

        /// <summary>
        /// The step mantissas a major step may have, ascending, each between 1 and 10.
        /// </summary>
        public double[] AcceptableDataIntervals { get; set; }

        /// <summary>
        /// Tickmarks in data coordinates, ascending, covering dataRange in either direction. An
        /// empty or zero-width range, or an axis without length, gives none.
        /// </summary>
        public virtual Tickmark[] GetTickmarks(DoubleRange dataRange, double length)
        {
            if (dataRange.IsEmpty || dataRange.AbsWidth == 0.0 || !(length > 0.0))
                return new Tickmark[0];

            int numberOfMinorTickmarks = 4;
            double spacing = GetTickmarkSpacing(dataRange, length, ref numberOfMinorTickmarks, true);
            double minorSpacing = spacing / (numberOfMinorTickmarks + 1.0);
            double minorSpacingThreshold = minorSpacing * 0.01;

            double min, max;
            GetTickmarkIndices(dataRange, minorSpacing, minorSpacingThreshold, out min, out max);

            List<Tickmark> tickmarks = new List<Tickmark>();
            for (double i = min; i <= max; i++)
            {
                Tickmark tm = new Tickmark();
                tm.Value = i * minorSpacing;
                tm.IsMajor = Math.Abs(Math.IEEERemainder(tm.Value, spacing)) < minorSpacingThreshold;
                tickmarks.Add(tm);
            }

            return tickmarks.ToArray();
        }

        /// <summary>
        /// The step between major tickmarks: the smallest acceptable round step that is not below
        /// Interval. With fitMinorTickmarks set, the number of minor tickmarks is chosen so that
        /// they fall on round values too (3 for a step of 2, 4 otherwise); without it the given
        /// number is kept.
        /// </summary>
        protected double GetTickmarkSpacing(DoubleRange dataRange, double length, ref int numberOfMinorTickmarks, bool fitMinorTickmarks)
        {
            double smallest = IntervalSystem == CoordinateSystem.DataSystem ? Interval : dataRange.AbsWidth * Interval / length;
            if (!(smallest > 0.0) || double.IsInfinity(smallest))
                smallest = dataRange.AbsWidth;

            double power = Math.Pow(10.0, Math.Floor(Math.Log10(smallest)));
            double mantissa = 10.0;
            foreach (double interval in AcceptableDataIntervals)
            {
                if (interval * power >= smallest * (1.0 - 1e-9))
                {
                    mantissa = interval;
                    break;
                }
            }

            if (fitMinorTickmarks)
                numberOfMinorTickmarks = mantissa == 2.0 ? 3 : 4;

            return mantissa * power;
        }

        /// <summary>
        /// The indices (multiples of minorSpacing) of the first and the last tickmark inside the
        /// range; values up to threshold outside still count as inside.
        /// </summary>
        protected void GetTickmarkIndices(DoubleRange dataRange, double minorSpacing, double threshold, out double min, out double max)
        {
            min = Math.Ceiling((dataRange.Min - threshold) / minorSpacing);
            max = Math.Floor((dataRange.Max + threshold) / minorSpacing);
        }
    }
}
