using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// TextBlock turned by RotationAngle about its centre and placed on an XYPanel by an anchor:
    /// AlignmentX/AlignmentY say which side or middle of the turned text sits on Position.
    /// </summary>
    public class TextBlockRot : TextBlock
    {
        private Point position;

        /// <summary>
        /// Rotation in degrees, clockwise.
        /// </summary>
        public double RotationAngle { get; set; }

        public AlignmentX AlignmentX { get; set; }

        public AlignmentY AlignmentY { get; set; }

        /// <summary>
        /// Setting it measures the text, turns it and writes its XYPanel position; set the angle,
        /// the alignments and the text first.
        /// </summary>
        public Point Position
        {
            get { return position; }
            set
            {
                position = value;
                Measure(Helpers.InfiniteSize);
                Size size = DesiredSize;

                RotateTransform rotation = new RotateTransform(RotationAngle, size.Width / 2, size.Height / 2);
                RenderTransform = rotation;
                Rect bounds = rotation.TransformBounds(new Rect(size));

                double x = bounds.Left;
                if (AlignmentX == AlignmentX.Center) x = (bounds.Left + bounds.Right) / 2;
                else if (AlignmentX == AlignmentX.Right) x = bounds.Right;

                double y = bounds.Top;
                if (AlignmentY == AlignmentY.Center) y = (bounds.Top + bounds.Bottom) / 2;
                else if (AlignmentY == AlignmentY.Bottom) y = bounds.Bottom;

                double left = value.X - x;
                double top = value.Y - y;
                XYPanel.SetX(this, left);
                XYPanel.SetY(this, top);

                Matrix matrix = rotation.Value;
                matrix.Translate(left, top);
                BoundingGeometry = new RectangleGeometry(new Rect(size)) { Transform = new MatrixTransform(matrix) };
            }
        }

        /// <summary>
        /// The turned outline of the text in the parent's coordinates, as of the last Position.
        /// </summary>
        public Geometry BoundingGeometry { get; private set; }
    }
}
