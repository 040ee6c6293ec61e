using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Lightweight class for rendering using both a Brush and a Pen.
    /// </summary>
    public class BrushPenGeometry
    {
        /// <summary>
        /// The three members are public fields, so callers may replace any of them after
        /// construction.
        /// </summary>
        public Geometry Geometry;
        public Brush Brush;
        public Pen Pen;

        public BrushPenGeometry(Brush brush, Pen pen, Geometry geometry)
        {
            Brush = brush;
            Pen = pen;
            Geometry = geometry;
        }
    }
}
