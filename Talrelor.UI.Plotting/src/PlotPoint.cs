using System.Windows;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// A point to be drawn that remembers the index of the data point it comes from.
    /// </summary>
    public class PlotPoint : DataPoint
    {
        public PlotPoint(Point point, int dataPointIndex)
            : base(point.X, point.Y)
        {
            DataPointIndex = dataPointIndex;
        }

        public PlotPoint(DataPoint dataPoint, int dataPointIndex)
            : base(dataPoint.X, dataPoint.Y)
        {
            DataPointIndex = dataPointIndex;
        }

        public int DataPointIndex { get; set; }

        /// <summary>
        /// True when data points were dropped by the data reduction because they lie too close
        /// to this one.
        /// </summary>
        public bool IsHidingOthers { get; set; }
    }
}
