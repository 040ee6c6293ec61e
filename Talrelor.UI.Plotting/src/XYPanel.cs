using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Panel that places each child at its attached X/Y position (its top-left corner) with its
    /// desired size, and draws its BackgroundGeometries under the children.
    /// </summary>
    public class XYPanel : Panel
    {
        public static readonly DependencyProperty XProperty =
            DependencyProperty.RegisterAttached("X", typeof(double), typeof(XYPanel),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static readonly DependencyProperty YProperty =
            DependencyProperty.RegisterAttached("Y", typeof(double), typeof(XYPanel),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static double GetX(UIElement element)
        {
            return (double)element.GetValue(XProperty);
        }

        public static void SetX(UIElement element, double value)
        {
            element.SetValue(XProperty, value);
        }

        public static double GetY(UIElement element)
        {
            return (double)element.GetValue(YProperty);
        }

        public static void SetY(UIElement element, double value)
        {
            element.SetValue(YProperty, value);
        }

        /// <summary>
        /// Drawn in list order by OnRender; null entries are skipped.
        /// </summary>
        protected List<BrushPenGeometry> BackgroundGeometries { get; set; }

        /// <summary>
        /// Children get all the room they want; the panel itself asks for none, like a Canvas.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                if (child != null) child.Measure(Helpers.InfiniteSize);
            }
            return new Size();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                if (child != null)
                    child.Arrange(new Rect(new Point(GetX(child), GetY(child)), child.DesiredSize));
            }
            return finalSize;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            if (BackgroundGeometries == null) return;

            foreach (BrushPenGeometry bpg in BackgroundGeometries)
            {
                if (bpg != null && bpg.Geometry != null)
                    dc.DrawGeometry(bpg.Brush, bpg.Pen, bpg.Geometry);
            }
        }
    }
}
