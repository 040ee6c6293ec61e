using System.Windows;
using System.Windows.Controls;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// A label of a data point on an XYPanel. AnchorPoint is the point it labels, Hawsehole the
    /// point on the label where a line to the anchor would leave it. Collapse drops the padding
    /// to save room and Expand gives it back; a selected label gets a selection frame.
    /// </summary>
    public class PlotLabel : Border, ICollisionElement
    {
        private static readonly Thickness ExpandedPadding = new Thickness(2);

        private bool isSelected;

        /// <summary>
        /// A public field, so that its coordinates can be changed in place.
        /// </summary>
        public Point Hawsehole;

        public PlotLabel(Point anchorPoint)
        {
            AnchorPoint = anchorPoint;
            Padding = ExpandedPadding;
        }

        public Point AnchorPoint { get; set; }

        /// <summary>
        /// The distance from the anchor point; 0 leaves the arranger's own.
        /// </summary>
        public double Distance { get; set; }

        public int DataPointIndex { get; set; }

        /// <summary>
        /// The top-left corner on the XYPanel.
        /// </summary>
        public Point Position
        {
            get { return new Point(XYPanel.GetX(this), XYPanel.GetY(this)); }
            set
            {
                XYPanel.SetX(this, value.X);
                XYPanel.SetY(this, value.Y);
            }
        }

        public virtual bool IsEmpty
        {
            get { return Child == null; }
        }

        public virtual bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                BorderBrush = value ? Helpers.SelectionBrush : null;
                BorderThickness = new Thickness(value ? 1 : 0);
            }
        }

        public void Expand()
        {
            Padding = ExpandedPadding;
        }

        /// <summary>
        /// Returns false when the label is already collapsed.
        /// </summary>
        public bool Collapse()
        {
            if (Padding == new Thickness(0)) return false;
            Padding = new Thickness(0);
            return true;
        }

        public void Measure()
        {
            Measure(Helpers.InfiniteSize);
        }

        /// <summary>
        /// Only a visible label collides.
        /// </summary>
        public bool IntersectsWith(Rect rect)
        {
            if (Visibility != Visibility.Visible) return false;
            return new Rect(Position, DesiredSize).IntersectsWith(rect);
        }
    }
}
