using System.Windows;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Stands for a X axis that can be drawn in different standard orientations and dock 
    /// locations
    /// </summary>
    public class XAxis : Axis
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public XAxis() { Initialize(); }

        /// <summary>
        /// XAxis constructor
        /// </summary>
        /// <param name="dock">the axis dock location</param>
        public XAxis(XAxisDock dock)
            : this()
        {
            // Assigned after this(), so it replaces the Bottom default, and the setter re-derives
            // the label and tick sides.
            Dock = dock;
        }

        /// <summary>
        /// Performs basic initialization of the class and its members
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            Dock = XAxisDock.Bottom;
        }

        private XAxisDock dock;

        /// <summary>
        /// Gets/sets the XAxis location and orientation 
        /// </summary>
        public XAxisDock Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                // Setting Dock overwrites any LabelPosition or TickmarksDirection set earlier.
                // Left means negative y, which is above the line on screen.
                if (dock == XAxisDock.Top)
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

        /// <summary>
        /// Initializes a new axis within the current drawing canvas
        /// </summary>
        /// <param name="t">transform handler used to map axis coordinates 
        /// to data and plot coordinates.</param>
        /// <param name="additionalMargin">thickness of additional space around the axis.</param>
        /// <returns>the axis bounding rectangle.</returns>
        public virtual Rect Init(IPlotTransform t, Thickness additionalMargin)
        {
            // T must be set before GetYPosition reads it.
            T = t;
            Rect r = Init(t.TX);

            Transform tr = new TranslateTransform(t.PlotArea.Left, GetYPosition(additionalMargin));
            RenderTransform = tr;
            // Rect is a value type; Transform changes the local copy r in place, moving the bounds
            // into the parent's coordinates.
            r.Transform(tr.Value);

            BoundingRect = r;
            return BoundingRect;
        }

        /// <summary>
        /// A reference object used to transform plot and data coordinates
        /// </summary>
        private IPlotTransform T { get; set; }

        /// <summary>
        /// Gets the y position relative to the plot area boundaries for this axis instance when it is 
        /// positioned at Axis.Top, Axis.Bottom or Axis.Floating location, taking into account an 
        /// additional margin (providing free space around the axis).
        /// </summary>
        /// <param name="additionalMargin">the additional margin.</param>
        private double GetYPosition(Thickness additionalMargin)
        {
            double y = 0.0;

            XAxisDock d = Dock;
            if (d == XAxisDock.Floating)
            {
                // Floating places the line at the pixel of data value 0. If that falls outside the
                // plot area, the axis docks on that side instead. For example, a zero at 350 with
                // the plot area bottom at 320 is treated as Bottom.
                y = T.TY.Transform(0);
                if (y < T.PlotArea.Top)
                    d = XAxisDock.Top;
                else if (y > T.PlotArea.Bottom)
                    d = XAxisDock.Bottom;
            }

            // Docked positions move outward by the margin and the half thickness, for example 320
            // + 0 + 1 = 321. A floating axis inside the area gets neither.
            if (d == XAxisDock.Top)
                y = T.PlotArea.Top - additionalMargin.Top - HalfThickness;
            else if (d == XAxisDock.Bottom)
                y = T.PlotArea.Bottom + additionalMargin.Bottom + HalfThickness;

            return y;
        }


        /// <summary>
        /// Constructs a representative tick value for axis
        /// </summary>
        /// <param name="value">tick value to format</param>
        /// <returns>a string containing a text value associated with the tick with label formatting rules applied</returns>
        public override string Format(double value)
        {
            if (Dock == XAxisDock.Floating)
            {
                // An empty string makes CreateTickmarkLabel skip the zero label while the tickmark
                // is still drawn.
                if (value == 0)
                    return string.Empty;
            }
            return base.Format(value);
        }
    }
}
