using System.Windows;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Draws a line of text in a box anchored at a point: the alignments say which side or
    /// middle of the box sits on the point.
    /// </summary>
    public class TextDrawer
    {
        private const double FontSize = 12.0;
        private const double Padding = 2.0;

        public TextDrawer()
        {
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Top;
            Foreground = Brushes.Black;
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// Fill of the box; null draws the text alone.
        /// </summary>
        public Brush Background { get; set; }

        public Brush Foreground { get; set; }

        /// <summary>
        /// Null or empty text draws nothing.
        /// </summary>
        public void DrawText(DrawingContext dc, string text, Point position)
        {
            if (dc == null || string.IsNullOrEmpty(text)) return;

            FormattedText formattedText = Helpers.GetFormattedText(text, null, FontSize, Foreground);
            Size size = new Size(formattedText.Width + 2 * Padding, formattedText.Height + 2 * Padding);

            double x = position.X;
            if (HorizontalAlignment == HorizontalAlignment.Center) x -= size.Width / 2;
            else if (HorizontalAlignment == HorizontalAlignment.Right) x -= size.Width;

            double y = position.Y;
            if (VerticalAlignment == VerticalAlignment.Center) y -= size.Height / 2;
            else if (VerticalAlignment == VerticalAlignment.Bottom) y -= size.Height;

            if (Background != null)
                dc.DrawRectangle(Background, null, new Rect(new Point(x, y), size));
            dc.DrawText(formattedText, new Point(x + Padding, y + Padding));
        }
    }
}
