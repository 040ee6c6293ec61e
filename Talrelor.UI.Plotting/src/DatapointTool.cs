using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Talrelor.UI.Plotting.Core
{
    /// <summary>
    /// While active, marks the data point nearest the mouse among all the plot's series and
    /// shows its label next to it. It becomes active at the press, with no distance to move.
    /// </summary>
    public class DatapointTool : PlotTool
    {
        private const double MarkerRadius = 4.0;

        private DataSeries highlightedSeries;
        private int highlightedIndex = -1;

        public DatapointTool()
        {
        }

        public DatapointTool(Plot plot)
            : base(plot)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            ActivationDistance = 0.0;
        }

        /// <summary>
        /// The label text of data point dp, which is dps[index]; by default its X and Y values.
        /// </summary>
        protected virtual string GetHighlightedPointLabel(DataPoint dp, DataPoints dps, int index)
        {
            return dps.FormatX(dp.X) + ", " + dps.FormatY(dp.Y);
        }

        protected override void PlotMouseMove(object sender, MouseEventArgs e)
        {
            base.PlotMouseMove(sender, e);
            if (IsActive) FindNearestDataPoint();
        }

        /// <summary>
        /// Looks through the drawn points of every series for the one nearest SecondPosition (in
        /// pixels) and keeps its series and data point index.
        /// </summary>
        private void FindNearestDataPoint()
        {
            highlightedSeries = null;
            highlightedIndex = -1;
            double minDistance = double.PositiveInfinity;
            foreach (DataSeries series in Plot.DataSeries)
            {
                int i = series.GetNearestPlotPoint(SecondPosition);
                if (i < 0) continue;

                PlotPoint point = series.PlotPoints.GetAt(i);
                double distance = (point.Point - SecondPosition).LengthSquared;
                if (distance < minDistance)
                {
                    minDistance = distance;
                    highlightedSeries = series;
                    highlightedIndex = point.DataPointIndex;
                }
            }
        }

        /// <summary>
        /// The label goes above the point, on the side of it facing the middle of the plot area.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            if (!IsActive || highlightedSeries == null) return;
            DataPoints dps = highlightedSeries.DataPoints;
            if (dps == null || !MathUtils.IsValidIndex(highlightedIndex, dps.Count)) return;

            DataPoint dp = dps[highlightedIndex];
            Point center = Plot.T.DataToPlot(dp.Point);
            if (!Plot.PlotArea.Contains(center)) return;

            Pen pen = highlightedSeries.Outline ?? new Pen(Brushes.Black, 1.0);
            dc.DrawEllipse(null, pen, center, MarkerRadius, MarkerRadius);

            bool leftHalf = center.X < (Plot.PlotArea.Left + Plot.PlotArea.Right) / 2;
            TextDrawer.HorizontalAlignment = leftHalf ? HorizontalAlignment.Left : HorizontalAlignment.Right;
            TextDrawer.VerticalAlignment = VerticalAlignment.Bottom;
            Point position = new Point(center.X + (leftHalf ? MarkerRadius : -MarkerRadius), center.Y - MarkerRadius);
            TextDrawer.DrawText(dc, GetHighlightedPointLabel(dp, dps, highlightedIndex), position);
        }
    }
}
