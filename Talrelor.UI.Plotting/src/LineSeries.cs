using System.Collections.Generic;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Draws its data points as one polyline with the Outline pen. Sorted data is reduced to at
    /// most a few points per ReductionWidth pixels of the plot width (first, lowest, highest and
    /// last of each column), and the points just outside the visible X range are kept so the line
    /// runs on to the edges; the series clips what lies outside the plot area.
    /// </summary>
    public class LineSeries : DataSeries
    {
        protected override PlotPoints CreatePlotPoints()
        {
            if (ReductionWidth <= 0 || !DataPoints.IsSorted)
                return base.CreatePlotPoints();

            int columns = (int)(PlotRangeX.AbsWidth / ReductionWidth);
            List<PlotPoint> reduced = MathHelper.ReduceContinuousDataForDisplay(DataPoints, DataRangeX, columns);
            PlotPoints points = new PlotPoints(reduced == null ? 0 : reduced.Count);
            if (reduced == null) return points;

            foreach (PlotPoint point in reduced)
                points.Add(new PlotPoint(T.DataToPlot(point.Point), point.DataPointIndex));
            return points;
        }

        protected override List<BrushPenGeometry> CreateGeometries()
        {
            Pen pen = Outline ?? new Pen(Brushes.Black, 1.0);
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(PlotPoints[0].Point, false, false);
                for (int i = 1; i < PlotPoints.Count; i++)
                    context.LineTo(PlotPoints[i].Point, true, true);
            }
            geometry.Freeze();

            return new List<BrushPenGeometry> { new BrushPenGeometry(null, pen, geometry) };
        }
    }
}
