/*
 * Draws shaded bands behind a plot for its magnifying and highlighted ranges. MagnifyingRange is a
 * HighlightedRange preset with a silver fill, a top-centred label built from Factor, and its own
 * LinearTransform. HighlightedRangesElement.Draw stores the plot in the field that GetScreenRect
 * reads, then draws magnifying and highlighted X ranges as full-height bands and highlighted Y
 * ranges as full-width bands. Each band is clipped to the plot's current data range, mapped to
 * screen coordinates, and labelled when it has text.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    public class MagnifyingRange : HighlightedRange
    {
        public MagnifyingRange()
        {
            Factor = 1;
            TY = new LinearTransform();
            Fill = Brushes.Silver;
            TextPosition = LabelPosition.TopCenter;
        }
        public MagnifyingRange(DoubleRange range, double factor)
            : this()
        {
            Range = range;
            Factor = factor;
            // The label text is built once here from Factor, so setting Factor later leaves the
            // text as it was.
            Text = "- x" + Helpers.Format(Factor) + " -";
        }
        public MagnifyingRange(DoubleRange range, double factor, Brush fill)
            : this(range, factor)
        {
            Fill = fill;
        }

        private double _Factor;
        public double Factor { get { return _Factor; } set { _Factor = value; } }

        private LinearTransform _TY;
        public LinearTransform TY { get { return _TY; } set { _TY = value; } }
    }
    
    public class HighlightedRangesElement : IBackgroundElement
    {
        protected Plot Plot;

        public HighlightedRangesElement()
        {}

        public virtual void Draw(DrawingContext dc, Plot plot)
        {
            // The plot is kept in the field that GetScreenRect reads; a null plot is stored too,
            // which makes GetScreenRect return Rect.Empty.
            Plot = plot;
            if (dc == null || plot == null)
                return;
 
            // Magnifying ranges are drawn as X ranges and first, so the highlighted bands drawn
            // afterwards paint over them.
            foreach (MagnifyingRange range in plot.T.MagnifyingRanges)
                DrawHighlightedRange(dc, range, true);

            foreach (HighlightedRange range in plot.HighlightedXRanges)
                DrawHighlightedRange(dc, range, true);

            foreach (HighlightedRange range in plot.HighlightedYRanges)
                DrawHighlightedRange(dc, range, false);
        }

        protected virtual void DrawHighlightedRange(DrawingContext dc, HighlightedRange hRange, bool isXRange)
        {
            if (dc == null || hRange == null)
                return;

            Rect rect = GetScreenRect(hRange.Range, isXRange);
            if (rect.IsEmpty)
                return;

            dc.DrawRectangle(hRange.Fill, hRange.Outline, rect);

            // Labels that are null, empty or whitespace only are skipped after the band itself is
            // drawn.
            if (string.IsNullOrEmpty(hRange.Text) || hRange.Text.Trim().Length == 0)
                return;

            DrawText(dc, hRange, rect);
        }

        /// <summary>
        /// Returns Rect.Empty when there is no plot or the range lies wholly outside the visible
        /// data range. Otherwise both ends are clamped to that range before the transform, so a
        /// band partly off screen is cut at the plot edge.
        /// </summary>
        private Rect GetScreenRect(DoubleRange range, bool isXRange)
        {
            if (Plot == null)
                return Rect.Empty;
            DoubleRange drange = isXRange ? Plot.DataRangeX : Plot.DataRangeY;
            if (!range.IntersectsWith(drange))
                return Rect.Empty;
            else
            {
                double from = MathUtils.Clamp(range.From, drange.Min, drange.Max);
                double to = MathUtils.Clamp(range.To, drange.Min, drange.Max);
                IRangeTransform t = isXRange ? Plot.T.TX : Plot.T.TY;
                range = new DoubleRange(t.Transform(from), t.Transform(to));

                // A band under half a pixel wide is widened to one pixel from its midpoint so it
                // stays visible: ends at 10.2 and 10.4 give a band from 10.3 to 11.3.
                if (range.AbsWidth < 0.5)
                {
                    double m = (range.From + range.To) * 0.5;
                    range.From = m;
                    range.To = m + 1;
                }

                // For a Y range, range.AbsWidth is the band's pixel height.
                return isXRange ?
                    new Rect(range.Min, Plot.PlotArea.Top, range.AbsWidth, Plot.PlotArea.AbsHeight)
                    : new Rect(Plot.PlotArea.Left, range.Min, Plot.PlotArea.AbsWidth, range.AbsWidth);
            }
        }

        /// <summary>
        /// The position is first worked out relative to the band, with the label centred by
        /// default; Left, Right, TopCenter and BottomCenter move it to that edge and align it
        /// inward. It is then offset by the band's corner. In a band 100 wide at Left 40, Right
        /// puts the label at X 140, right-aligned.
        /// </summary>
        private void DrawText(DrawingContext dc, HighlightedRange hRange, Rect rect)
        {
            Point pos = new Point(rect.Width / 2.0, rect.Height / 2.0);
            hRange.TextDrawer.HorizontalAlignment = HorizontalAlignment.Center;
            hRange.TextDrawer.VerticalAlignment = VerticalAlignment.Center;
            switch (hRange.TextPosition)
            {
                case LabelPosition.Left:
                    hRange.TextDrawer.HorizontalAlignment = HorizontalAlignment.Left;
                    pos.X = 0;
                    break;
                case LabelPosition.TopCenter:
                    hRange.TextDrawer.VerticalAlignment = VerticalAlignment.Top;
                    pos.Y = 0;
                    break;
                case LabelPosition.Right:
                    hRange.TextDrawer.HorizontalAlignment = HorizontalAlignment.Right;
                    pos.X = rect.Width;
                    break;
                case LabelPosition.BottomCenter:
                    hRange.TextDrawer.VerticalAlignment = VerticalAlignment.Bottom;
                    pos.Y = rect.Height;
                    break;
            }
            pos.Offset(rect.Left, rect.Top);

            hRange.TextDrawer.DrawText(dc, hRange.Text, pos);
        }

        
    }
}
