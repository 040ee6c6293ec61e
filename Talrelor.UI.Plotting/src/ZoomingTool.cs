/*
 * Extends the area tool with mouse-wheel zooming and sets NeedsCtrlDown for dragging. Each wheel
 * step first passes CheckModifierKeys. GetNewArea then rescales the visible ranges about the data
 * point under the cursor: a backward step widens them by 1.1 and a forward step narrows them by
 * 1/1.1. When a Finished handler is attached, the new area goes through FirstPosition,
 * SecondPosition and Finished with Normal; otherwise it is applied to the plot and redrawn
 * directly.
 */
using System;
using System.Windows.Input;
using System.Windows;

namespace Talrelor.UI.Plotting
{
    public class ZoomingTool : AreaTool
    {
        protected override void Initialize()
        {
            base.Initialize();
            NeedsCtrlDown = true;
        }
        public ZoomingTool()
        { }
        public ZoomingTool(Plot plot) : base(plot)
        { }
         
        public override bool AttachToPlot(Plot plot)
        {
            // Only the wheel handler is subscribed here, and the plot is stored for the later
            // calls.
            plot.MouseWheel += new MouseWheelEventHandler(PlotMouseWheel);
            Plot = plot;
            return true;
        }
        public override bool DetachFromPlot()
        {
            // A new delegate for the same target and method compares equal, so this removes the
            // handler added in AttachToPlot.
            Plot.MouseWheel -= new MouseWheelEventHandler(PlotMouseWheel);
            return base.DetachFromPlot();
        }
        private void PlotMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!CheckModifierKeys())
                return;

            // Returns without change when the cursor is outside the plot area, since GetNewArea
            // then gives an empty area.
            RangeArea newArea = GetNewArea(e.Delta < 0 ? 1.1 : 1 / 1.1);
            if (newArea.IsEmpty)
                return;
            if (Finished != null)
            {
                FirstPosition = Plot.T.DataToPlot(newArea.TopLeft);
                SecondPosition = Plot.T.DataToPlot(newArea.BottomRight);
                Finished.Invoke(this, ExitCode.Normal);
            }
            else
            {
                Plot.DataArea = newArea;
                Plot.Redraw();
            }
        }
        /// <summary>
        /// With both directions allowed, Shift alone zooms only Y, Alt alone zooms only X, and
        /// neither or both zoom X and Y together. With one allowed direction, only that axis is
        /// rescaled.
        /// </summary>
        protected virtual RangeArea GetNewArea(double amount)
        {
            Point m = Mouse.GetPosition(Plot);
            if (!Plot.PlotArea.Contains(m))
                return RangeArea.Empty;

            Point xy = Plot.T.PlotToData(m);
            
            DoubleRange rX = Plot.DataRangeX;
            DoubleRange rY = Plot.DataRangeY;
            if (AllowedDirections == AllowedDirections.HorizontalAndVertical)
            {
                bool alt = Helpers.IsAltDown();
                bool shift = Helpers.IsShiftDown();
                if (shift ^ alt)
                {
                    if (shift) rY = GetRange(rY, xy.Y, amount);
                    else rX = GetRange(rX, xy.X, amount);
                }
                else
                {
                    rX = GetRange(rX, xy.X, amount);
                    rY = GetRange(rY, xy.Y, amount);
                }
            }
            else
            {
                if (AllowedDirections == AllowedDirections.Horizontal)
                    rX = GetRange(rX, xy.X, amount);
                else
                    rY = GetRange(rY, xy.Y, amount);
            }

            return new RangeArea(rX, rY);
        }

        /// <summary>
        /// Scales the range about x so that x keeps its relative position. For 0..100 with x 40 and
        /// amount 1.1, offset is 40 - 44 = -4 and the end is 110 - 4 = 106, so the range becomes
        /// -4..106 and 40 is still 40% of the way in.
        /// </summary>
        private DoubleRange GetRange(DoubleRange range, double x, double amount)
        {
            double offset = x - (x - range.From) * amount;
            double d = range.Width * amount + offset;
            return new DoubleRange(offset, d);
        }
    }
}
