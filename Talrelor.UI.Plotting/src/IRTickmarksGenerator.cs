/*
 * Generates axis tickmarks for a scale that changes at the value 2000. A range not containing 2000
 * falls back to the linear generator. Otherwise the spacing is chosen on a copy of the range whose
 * part below 2000 is scaled by IRTransform.CF. Ticks below 2000 then step by that spacing divided
 * by CF, and from 2000 on by the undivided spacing.
 */
using System;
using System.Collections.Generic;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// generates tickmarks
    /// </summary>
    public class IRTickmarksGenerator : LinearTickmarksGenerator
    {
        /// <summary>
        /// generates tickmarks in data coordinates
        /// </summary>
        /// <param name="dataRange">data range</param>
        /// <param name="length">screen length</param>
        /// <returns>tickmarks</returns>
        public override Tickmark[] GetTickmarks(DoubleRange dataRange, double length)
        {
            if (!dataRange.Contains(2000.0))
                return base.GetTickmarks(dataRange, length);

            DoubleRange dr = dataRange;
            // The part of the range below 2000 is scaled by CF, so GetTickmarkSpacing picks a
            // spacing for the rescaled width.
            dr.From = 2000.0 + ((dataRange.From - 2000.0) * IRTransform.CF);

            int minNumberOfMinorTickmarks = 4;
            // GetTickmarkSpacing takes minNumberOfMinorTickmarks by ref and may change it. The
            // major spacing is then split into that many plus one minor gaps: spacing 100 with 4
            // minor ticks gives a minor spacing of 20.
            double spacing = GetTickmarkSpacing(dr, length, ref minNumberOfMinorTickmarks, false) / IRTransform.CF;
            double minorSpacing = spacing / (minNumberOfMinorTickmarks + 1.0);
            double minorSpacingThreshold = minorSpacing * 0.01;

            double min, max;
            GetTickmarkIndices(dataRange.Inverse, minorSpacing, minorSpacingThreshold, out min, out max);
            // Adding 1.5 makes the index span inclusive and rounds it; the count only sizes the
            // list.
            int count = (int)(max - min + 1.5);

            List<Tickmark> tickmarks = new List<Tickmark>(count);

            bool powerHasChanged = true;
            for (double value = min * minorSpacing; value < dataRange.Max + minorSpacingThreshold; value += minorSpacing)
            {
                // From 2000 on, both spacings are multiplied by CF once, so ticks above 2000 use the
                // other spacing.
                if (powerHasChanged && value >= 2000.0)
                {
                    powerHasChanged = false;
                    minorSpacing *= IRTransform.CF;
                    spacing *= IRTransform.CF;
                }
                Tickmark tm = new Tickmark();
                tm.Value = value;
                double v2 = Math.IEEERemainder(tm.Value, spacing);
                // A tick is major when it lies within 1% of a minor spacing of a multiple of the
                // major spacing. With spacing 100 and minor spacing 20, 200 leaves remainder 0 and
                // is major, while 220 leaves 20 and is minor.
                tm.IsMajor = Math.Abs(v2) < minorSpacingThreshold;
                tickmarks.Add(tm);
            }

            Tickmark[] result = new Tickmark[tickmarks.Count];

            for (int i = 0; i < tickmarks.Count; i++)
                result[i] = tickmarks[i];

            return result;
        }
    }
}
