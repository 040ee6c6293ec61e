/*
 * A DataPoints collection whose GetAt casts an element with as, returning null when it is not a
 * PlotPoint.
 */
using System.Windows;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// data index based 2-dimensional points
    /// </summary>
    public class PlotPoints : DataPoints
    {
        public PlotPoints():base()
        {}
        public PlotPoints(int capacity) : base(capacity)
        { }

        public PlotPoint GetAt(int index) { return this[index] as PlotPoint; }
    }


}
