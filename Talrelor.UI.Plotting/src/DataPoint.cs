using System.Windows;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// One point of a data series, in data coordinates.
    /// </summary>
    public class DataPoint
    {
        public DataPoint()
        {
        }

        public DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public Point Point
        {
            get { return new Point(X, Y); }
        }
    }
}
