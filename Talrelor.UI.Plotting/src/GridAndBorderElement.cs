/*
 * Draws the plot's background grid and border into a DrawingContext. Draw stores the plot in the
 * Plot field, which DrawGrid and DrawBorder then read, and paints the grid first so the border
 * lies on top. Grid positions come from each axis's major tickmarks, or, when an axis is null,
 * from evenly spaced values across the plot range; each becomes a line spanning PlotArea.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Provides drawing the grid and the border for the plot
    /// </summary>
    public class GridAndBorderElement : IBackgroundElement
    {
        protected Plot Plot;

        public virtual void Draw(DrawingContext dc, Plot plot)
        {
            // Stored before the null check, so Plot holds the argument even when nothing is drawn.
            Plot = plot;
            if (dc == null || plot == null) return;
            // Each part is skipped when its brush is null or its thickness is zero or less.
            if (plot.GridlineBrush != null && plot.GridlineThickness > 0)
            {
                DrawGrid(dc);
            }
            if (plot.BorderBrush != null && plot.BorderThickness > 0)
            {
                DrawBorder(dc);
            }
        }

        void DrawBorder(DrawingContext dc)
        {
            // for top and left just use zero, otherwise they get clipped
            double left = 0;
            double top = 0;
            double right = Plot.PlotSize.Width;
            double bottom = Plot.PlotSize.Height;

            dc.DrawGeometry(Plot.BorderBrush, null, Helpers.GetHorizontalLineGeometry(left, right, top, Plot.BorderThickness));
            // The bottom and right lines are placed one unit inside the PlotSize edge.
            dc.DrawGeometry(Plot.BorderBrush, null, Helpers.GetHorizontalLineGeometry(left, right, bottom - 1, Plot.BorderThickness));
            dc.DrawGeometry(Plot.BorderBrush, null, Helpers.GetVerticalLineGeometry(top, bottom, left, Plot.BorderThickness));
            dc.DrawGeometry(Plot.BorderBrush, null, Helpers.GetVerticalLineGeometry(top, bottom, right - 1, Plot.BorderThickness));
        }

        void DrawGrid(DrawingContext dc)
        {
            List<double> values = GetGridValues(Plot.XAxis, Plot.T.TX.RangeTo);
            foreach (double value in values)
            {
                Geometry geometry = Helpers.GetVerticalLineGeometry(Plot.PlotArea.Top, Plot.PlotArea.Bottom, value, Plot.GridlineThickness);
                dc.DrawGeometry(Plot.GridlineBrush, null, geometry);
            }
            values = GetGridValues(Plot.YAxis, Plot.T.TY.RangeTo);
            foreach (double value in values)
            {
                Geometry geometry = Helpers.GetHorizontalLineGeometry(Plot.PlotArea.Left, Plot.PlotArea.Right, value, Plot.GridlineThickness);
                dc.DrawGeometry(Plot.GridlineBrush, null, geometry);
            }
        }

        List<double> GetGridValues(Axis axis, DoubleRange plotRange)
        {
            List<double> result = new List<double>();
            //Grid lines are only drawn at major tickmarks
            if (axis != null)
            {
                foreach (Tickmark tickmark in axis.Tickmarks)
                {
                    if (tickmark.IsMajor)
                    {
                        // Tick values are converted with axis.RT before being used as line
                        // positions.
                        result.Add(axis.RT.Transform(tickmark.Value));
                    }
                }
            }
            else
            {
                // Rounds to about one line per 96 units: an AbsWidth of 400 gives 400/96 + 0.5 ≈
                // 4.67, so 4 columns, step 100 and five lines from Min to Min+400; widths under
                // 144 give at most one column and no lines.
                int columns = (int)(plotRange.AbsWidth / 96.0 + 0.5);
                if (columns > 1)
                {
                    double step = plotRange.AbsWidth / columns;
                    for (int i = 0; i <= columns; i++)
                    {
                        result.Add(plotRange.Min + i * step);
                    }
                }
            }
            return result;
        }
    }
}
