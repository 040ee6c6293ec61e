using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// A fill and an outline for one data point; a null member leaves the series' own.
    /// </summary>
    public class BrushPen
    {
        public Brush Brush { get; set; }

        public Pen Pen { get; set; }
    }
}
