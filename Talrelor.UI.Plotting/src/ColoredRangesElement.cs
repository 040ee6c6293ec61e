using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Draws X ranges as bands across the whole height of the plot area: first the filled ones,
    /// then the outlined ones on top, each in its own colour.
    /// </summary>
    public class ColoredRangesElement : IBackgroundElement
    {
        public ColoredRangesElement()
        {
            FilledRanges = new List<DoubleRangeWithColor>();
            OutlinedRanges = new List<DoubleRangeWithColor>();
        }

        public List<DoubleRangeWithColor> FilledRanges { get; private set; }

        public List<DoubleRangeWithColor> OutlinedRanges { get; private set; }

        public void Draw(DrawingContext dc, Plot plot)
        {
            if (dc == null || plot == null) return;

            foreach (DoubleRangeWithColor range in FilledRanges)
            {
                Rect rect = GetScreenRect(range.Range, plot);
                if (!rect.IsEmpty) dc.DrawRectangle(new SolidColorBrush(range.Color), null, rect);
            }

            foreach (DoubleRangeWithColor range in OutlinedRanges)
            {
                Rect rect = GetScreenRect(range.Range, plot);
                if (!rect.IsEmpty) dc.DrawRectangle(null, new Pen(new SolidColorBrush(range.Color), 1.0), rect);
            }
        }

        /// <summary>
        /// The part of the range inside the visible X range, in plot coordinates; Empty when none
        /// of it is visible.
        /// </summary>
        private Rect GetScreenRect(DoubleRange range, Plot plot)
        {
            range.Intersect(plot.DataRangeX);
            if (range.IsEmpty) return Rect.Empty;

            double from = plot.T.TX.Transform(range.From);
            double to = plot.T.TX.Transform(range.To);
            return new Rect(new Point(from, plot.PlotArea.Top), new Point(to, plot.PlotArea.Bottom));
        }
    }
}
