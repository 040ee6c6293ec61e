using System.Collections.Generic;
using System.Windows;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// The transform of a plot: X data onto the plot area from Left to Right, Y data from Bottom
    /// to Top, so the smallest Y value sits at the bottom.
    /// </summary>
    public class PlotTransform : IPlotTransform
    {
        public PlotTransform()
        {
            TX = new LinearTransform();
            TY = new LinearTransform();
            MagnifyingRanges = new List<MagnifyingRange>();
        }

        public RangeArea DataArea { get; private set; }

        public RangeArea PlotArea { get; private set; }

        public IRangeTransform TX { get; set; }

        public IRangeTransform TY { get; set; }

        /// <summary>
        /// X ranges that are drawn with a magnification label.
        /// </summary>
        public List<MagnifyingRange> MagnifyingRanges { get; private set; }

        public void Init(RangeArea dataArea, RangeArea plotArea)
        {
            DataArea = dataArea;
            PlotArea = plotArea;
            TX.Init(dataArea.RangeX, plotArea.RangeX);
            TY.Init(dataArea.RangeY, new DoubleRange(plotArea.Bottom, plotArea.Top));
        }

        public Point DataToPlot(Point ptData)
        {
            return new Point(TX.Transform(ptData.X), TY.Transform(ptData.Y));
        }

        public Point PlotToData(Point ptPlot)
        {
            return new Point(TX.BackTransform(ptPlot.X), TY.BackTransform(ptPlot.Y));
        }
    }
}
