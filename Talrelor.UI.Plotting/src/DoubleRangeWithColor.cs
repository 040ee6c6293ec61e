using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// A range together with the colour it is drawn in.
    /// </summary>
    public struct DoubleRangeWithColor
    {
        public DoubleRangeWithColor(DoubleRange range, Color color)
        {
            Range = range;
            Color = color;
        }

        public DoubleRange Range { get; }

        public Color Color { get; }
    }
}
