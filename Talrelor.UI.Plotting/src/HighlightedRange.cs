using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// A range of the X or Y axis drawn as a band across the plot, with an optional label.
    /// </summary>
    public class HighlightedRange
    {
        public HighlightedRange()
        {
            TextDrawer = new TextDrawer();
        }

        public DoubleRange Range { get; set; }

        public Brush Fill { get; set; }

        public Pen Outline { get; set; }

        public string Text { get; set; }

        public LabelPosition TextPosition { get; set; }

        public TextDrawer TextDrawer { get; set; }
    }
}
