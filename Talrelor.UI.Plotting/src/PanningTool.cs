/*
 * On each mouse move while the tool is active, the previous and the new pointer positions are
 * converted to data coordinates. Both visible ranges are then shifted by their difference, and the
 * plot is redrawn.
 */
using System.Windows;
using System.Windows.Input;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Dragging moves the visible data ranges with the mouse, so the data follows the pointer.
    /// </summary>
    public class PanningTool : PlotTool
    {
        public PanningTool()
        {
        }

        public PanningTool(Plot plot)
            : base(plot)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            ActivationDistance = 0.0;
        }

        protected override void PlotMouseMove(object sender, MouseEventArgs e)
        {
            // This must be read before the base call updates SecondPosition; read afterwards, both
            // points would match and the shift would be zero.
            Point previous = SecondPosition;
            base.PlotMouseMove(sender, e);
            if (!IsActive) return;

            Point from = Plot.T.PlotToData(previous);
            Point to = Plot.T.PlotToData(SecondPosition);
            // If the pointer moves 3 data units towards larger X, the X offset is -3, so both
            // bounds drop by 3 and the data stays under the pointer.
            Plot.DataArea = new RangeArea(Shift(Plot.DataRangeX, from.X - to.X), Shift(Plot.DataRangeY, from.Y - to.Y));
            Plot.Redraw();
        }

        private static DoubleRange Shift(DoubleRange range, double offset)
        {
            return new DoubleRange(range.From + offset, range.To + offset);
        }
    }
}
