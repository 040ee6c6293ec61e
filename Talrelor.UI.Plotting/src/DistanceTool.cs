using System.Windows;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Tool that measures the horizontal distance between two positions on the plot.
    /// </summary>
    public class DistanceTool : AreaTool
    {
        public DistanceTool()
        {
        }

        public DistanceTool(Plot plot)
            : base(plot)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            // With a distance of zero, a press starts measuring at once.
            ActivationDistance = 0.0;
            CursorPath = "DistanceTool.cur";
            // Only the horizontal extent is selected, since this tool measures X distance.
            AreaSelectionMode = AreaSelectionMode.HorizontalLine;
        }

        /// <summary>
        /// Does not call <see cref="AreaTool.InternalFinish"/> because the original implementation 
        /// calculates the area tool statistics (which is not needed by this tool).
        /// </summary>
        /// <param name="exitCode"></param>
        public override void InternalFinish(ExitCode exitCode)
        {
            //no base call because the original implementation computes the area tool statistics
        }

        /// <summary>
        /// Any width, down to zero, counts as a valid measurement.
        /// </summary>
        protected override bool IsTooSmall(Rect rect)
        {
            return false;
        }

        protected override bool IsTooSmall(RangeArea area)
        {
            return false;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            if (IsActive)
            {
                Pen pen = new Pen(Stroke, StrokeThickness);
                RangeArea area = SelectedPlotArea;
                // The two markers run the full plot height at the selected left and right edges.
                double top = Plot.PlotArea.Top;
                double bottom = Plot.PlotArea.Bottom;
                dc.DrawLine(pen, new Point(area.Left, top), new Point(area.Left, bottom));
                dc.DrawLine(pen, new Point(area.Right, top), new Point(area.Right, bottom));
                Rect drawingRect = GetDrawingRect();
                // The label is centred above the top of the drawing rectangle.
                Point textDrawPosition = new Point(
                    drawingRect.Left + drawingRect.Width / 2,
                    drawingRect.Top);
                // The label reads the width in data units, not the width in pixels used for the
                // markers.
                area = SelectedDataArea;
                TextDrawer.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                TextDrawer.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                TextDrawer.DrawText(dc, Plot.FormatX(area.Width), textDrawPosition);
            }
        }
    }
}
