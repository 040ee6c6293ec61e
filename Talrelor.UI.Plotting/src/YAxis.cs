using System.Windows;
using System.Windows.Media;

using Talrelor.UI.Foundation.Primitives;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Represents the vertical axis of a <see cref="PlotControl"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="YAxis"/> is the vertical axis of a <see cref="PlotControl"/>, which in 2D plots contains all of the plot
    /// data. Although for plots containing a single <paramref name="YAxis"/>, it is not normally necessary to work with a
    /// <paramref name="YAxis"/> element directly, for plot with multiple <paramref name="YAxis"/>es, you need to create a
    /// <paramref name="YAxis"/> for each vertical scale displayed in the plot. <paramref name="YAxis"/> instances are
    /// contained in the <see cref="PlotControl.YAxes"/> collection.
    /// </para></remarks>
    /// <seealso cref="PlotControl.YAxes"/>
    /// <seealso cref="YAxisModifierX"/>
    /// <seealso cref="YAxisModifierY"/>
    public class YAxis : Axis
    {
        private YAxisDock dock;

        private IPlotTransform T;

        /// <summary>
        /// Initializes a new instance of the <see cref="YAxis"/> class.
        /// </summary>
        public YAxis()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YAxis"/> class.
        /// </summary>
        /// <param name="dock">The location of the <see cref="YAxis"/> relative to the plot area.</param>
        public YAxis(YAxisDock dock)
            : this()
        {
            // this() has already set Left, so this value replaces it.
            Dock = dock;
        }

        #region IAxis implementation

        protected override void Initialize()
        {
            base.Initialize();

            Dock = YAxisDock.Left;
            LabelRotationAngle = 90;
        }

        #endregion

        #region Y axis specifics

        /// <summary>
        /// Gets or sets a value indicating the location of the <see cref="YAxis"/> relative to the plot area.
        /// </summary>
        public YAxisDock Dock
        {
            get
            {
                return dock;
            }
            set
            {
                dock = value;
                // Both Right and Floating put labels and tick marks on the right.
                if (dock == YAxisDock.Left)
                {
                    LabelPosition = LabelPosition.Left;
                    TickmarksDirection = TickmarksDirection.Left;
                }
                else
                {
                    LabelPosition = LabelPosition.Right;
                    TickmarksDirection = TickmarksDirection.Right;
                }
            }
        }

        #endregion


        #region Rendering

        /// <summary>
        /// Initializes the Y axis.
        /// </summary>
        /// <param name="t">Plot basic and holistic coordinate transform.</param>
        /// <param name="additionalMargin">The additional margin at the bottom.</param>
        /// <returns>The bounding rectangle.</returns>
        public virtual Rect Init(IPlotTransform t, Thickness additionalMargin)
        {
            // Store the transform first, because GetXPosition reads T.
            T = t;

            Rect result = Init(t.TY);

            TransformGroup tg = new TransformGroup();
            // The axis is laid out horizontally along TY and then turned upright. The rotation
            // comes before the translation, so it turns about the origin and the axis start then
            // lands at the plot-area bottom.
            tg.Children.Add(new RotateTransform(-90));
            tg.Children.Add(new TranslateTransform(GetXPosition(additionalMargin), t.PlotArea.Bottom));
            RenderTransform = tg;
            // Apply the same matrix to the bounds so BoundingRect is in the same coordinates as
            // the rendered, rotated axis.
            result.Transform(tg.Value);

            BoundingRect = result;
            return BoundingRect;
        }

        private double GetXPosition(Thickness additionalMargin)
        {
            double x = 0;

            YAxisDock dock1;
            // A floating axis sits where data x = 0 falls. If that point is outside the plot area,
            // it snaps to the nearer edge and takes that edge's margin.
            if (Dock == YAxisDock.Floating)
            {
                x = T.TX.Transform(0);
                if (x < T.PlotArea.Left)
                    dock1 = YAxisDock.Left;
                else if (x > T.PlotArea.Right)
                    dock1 = YAxisDock.Right;
                else
                    dock1 = YAxisDock.Floating;
            }
            else
            {
                dock1 = Dock;
            }

            // Docked axes are pushed outward by the margin plus half the line thickness. A
            // floating axis inside the area gets no offset.
            if (dock1 == YAxisDock.Left)
                x = T.PlotArea.Left - additionalMargin.Left - HalfThickness;
            else if (dock1 == YAxisDock.Right)
                x = T.PlotArea.Right + additionalMargin.Right + HalfThickness;

            return x;
        }

        #endregion

        public override string Format(double value)
        {
            // This checks Dock, not the resolved position, so zero stays blank even when a
            // floating axis has snapped to an edge.
            if (Dock == YAxisDock.Floating)
            {
                if (value == 0)
                    return "";
            }
            return base.Format(value);
        }
    }
}
