using System.Windows;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
  /// <summary>
  /// Visual host.
  /// </summary>
  public class VisualHost : FrameworkElement
  {
    /// <summary>
    /// Collection of visual children.
    /// </summary>
    protected VisualCollection Children;

    /// <summary>
    /// Constructor.
    /// </summary>
    public VisualHost()
    {
      // Passing this as parent attaches the added visuals to the host's visual tree.
      Children = new VisualCollection(this);
    }

		/// <summary>
		/// Visual child count.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get
			{
				return Children.Count;
			}
		}

		/// <summary>
		/// Get visual child.
		/// </summary>
		/// <param name="index">index.</param>
		/// <returns>visual child.</returns>
		protected override Visual GetVisualChild(int index)
		{
			return Children[index];
		}

		/// <summary>
		/// Measure override.
		/// </summary>
		/// <param name="availableSize">available size.</param>
		/// <returns>desired size.</returns>
		protected override Size MeasureOverride(Size availableSize)
		{
			// Children are measured so that their DesiredSize is valid, but the host itself asks
			// for no space.
			for (int i = 0; i < Children.Count; i++)
			{
        if (Children[i] is UIElement element)
        {
          element.Measure(availableSize);
        }
      }
			// The zero size means the host's layout size comes only from the space its parent
			// gives it.
			return new Size();
		}

		/// <summary>
		/// Arrange override.
		/// </summary>
		/// <param name="finalSize">final size.</param>
		/// <returns>used size.</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
      Rect area = new Rect(finalSize);

			for (int i = 0; i < Children.Count; i++)
			{
        if (Children[i] is UIElement element)
        {
          // Every child is arranged over the whole host area, so they overlay each other.
          element.Arrange(area);
        }
      }
			return finalSize;
		}
  }
}
