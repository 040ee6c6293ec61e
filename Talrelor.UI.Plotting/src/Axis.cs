using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Stands for a virtual XY axis that can be drawn in different standard orientations and dock 
    /// locations
    /// </summary>
    public class Axis : XYPanel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Axis()
        {
            // Initialize is virtual, so a derived override runs here before the derived
            // constructor body has run.
            Initialize();
        }

        /// <summary>
        /// Dependency property that gets a string description value (can be data name or units)
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(Axis), new PropertyMetadata(null));

        /// <summary>
        /// Performs basic initialization of the class and its members
        /// </summary>
        protected virtual void Initialize()
        {
            LineThickness = 2.0;
            MajorTickmarkLength = 7.0;
            MinorTickmarkLength = 4.0;
            ShowTickmarks = true;
            ShowMinorTickmarks = true;
            ShowTickmarkLabels = true;
            ShowDescription = true;
            TickmarksGenerator = new LinearTickmarksGenerator();
            LineBrush = Brushes.Black;
            BackgroundGeometries = new List<BrushPenGeometry>();

            // Shapes on this panel render without antialiasing, so thin axis lines and tickmarks
            // are not smeared across neighbouring pixels.
            RenderOptions.SetEdgeMode(this, EdgeMode.Aliased);
        }

        /// <summary>
        /// Linear transform from the data to the axis pixel coordinates
        /// </summary>
        protected LinearTransform lt;

        /// <summary>
        /// Gets the pixel coordinate in the axis reference frame corresponding to a data value 
        /// according to the axis data range and length.
        /// </summary>
        /// <param name="value">data value to be transformed in client coordinates.</param>
        /// <returns>a value in the axis pixel coordinates system.</returns>
        protected double DataToAxis(double value)
        {
            // Two stages: RT maps the data value into plot coordinates, then lt shifts that range
            // to start at 0. Both are set only by Init, so calling this earlier fails on a null
            // reference.
            double wr = RT.Transform(value);
            return lt.Transform(wr);
        }

        #region Axis setting properties

        /// <summary>
        /// Gets/sets the brush used to draw the axis line
        /// </summary>
        public Brush LineBrush { get; set; }

        private double lineThickness;

        /// <summary>
        /// Gets/sets the axis line thickness
        /// </summary>
        public double LineThickness
        {
            get { return lineThickness; }
            set
            {
                lineThickness = value;
                // Halved only above 1.5; at or below 1.5 the full value is kept. For example, 2.0
                // gives 1.0, 1.5 gives 1.5 and 1.0 gives 1.0.
                HalfThickness = value > 1.5 ? value * 0.5 : value;
            }
        }

        /// <summary>
        /// Gets the half of the line thickness
        /// </summary>
        public double HalfThickness { get; private set; }

        /// <summary>
        /// Gets/sets the length (in pixels) of the major tickmarks that are drawn perpendicular to
        /// the axis line (default value: 7.0 pixels)
        /// </summary>
        public double MajorTickmarkLength { get; set; }

        /// <summary>
        /// Gets/sets the length (in pixels) of the minor tickmarks that are drawn perpendicular to
        /// the axis line (default value: 4.0 pixels)
        /// </summary>
        public double MinorTickmarkLength { get; set; }

        /// <summary>
        /// Gets/sets the tickmarks direction flags.
        /// </summary>
        public TickmarksDirection TickmarksDirection { get; set; }

        /// <summary>
        /// Gets/sets the manager object that produce the visual appearance of tickmarks on a
        /// tickmark axis (such as the axes in EnhancedPlot)
        /// </summary>
        public ITickmarksGenerator TickmarksGenerator { get; set; }

        /// <summary>
        /// Obtains a flag indicating whether tickmarks (major and minor) should be shown or not.
        /// </summary>
        public bool ShowTickmarks { get; set; }

        /// <summary>
        /// Gets/sets a flag indicating whether minor tickmarks should be shown or not. If number 
        /// of labels per axis is too large, minor tickmarks may interfere with the visualization;
        /// set this value to false in those cases.
        /// </summary>
        public bool ShowMinorTickmarks { get; set; }

        /// <summary>
        /// Gets the tickmarks for the axis. Is calculated when the axis is created.
        /// </summary>
        public Tickmark[] Tickmarks { get; protected set; }

        /// <summary>
        /// Gets/sets a flag indicating whether data labels (values) should be shown or not
        /// </summary>
        public bool ShowTickmarkLabels { get; set; }

        /// <summary>
        /// Gets/sets position of data labels on the axis
        /// </summary>
        public LabelPosition LabelPosition { get; set; }

        /// <summary>
        /// Gets/sets the rotation angle in degrees of data labels (default is zero)
        /// </summary>
        public double LabelRotationAngle { get; set; }

        /// <summary>
        /// Gets/sets the maximum width for each label on the axis, in pixel (required for trimming)
        /// </summary>
        public double MaxLabelWidth { get; set; }

        /// <summary>
        /// Gets axes bounding rectangle
        /// </summary>
        public Rect BoundingRect { get; protected set; }

        /// <summary>
        /// Gets the axis length.
        /// </summary>
        public double Length { get; private set; }

        /// <summary>
        /// Gets/sets the description (title) for the axis data range (if not set default values will be calculated automatically)
        /// </summary>
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// Sets a flag indicating whether description should be shown or not. If a large number of data overlaps,
        /// it may be a good idea not to show the description label.
        /// </summary>
        public bool ShowDescription { get; set; }

        /// <summary>
        /// Sets the description of the physical quantity represented along the axis.
        /// </summary>
        /// <param name="nameOfPhysicalQuantity">Name of the physical quantity represented along the axis.</param>
        /// <param name="unitOfMeasurement">Unit of measurement of the physical quantity represented along the axis.</param>
        public void SetDescription(string nameOfPhysicalQuantity, string unitOfMeasurement)
        {
            // A blank name still keeps the unit, with a leading space: (null, "g") gives " [g]",
            // ("Mass", "g") gives "Mass [g]". ReduceString looks for this " [" separator.
            string description = StringExtensions.IsNullOrWhiteSpace(nameOfPhysicalQuantity) ? "" : nameOfPhysicalQuantity;
            if (!StringExtensions.IsNullOrWhiteSpace(unitOfMeasurement))
                description += " [" + unitOfMeasurement + "]";

            Description = description;
        }
        #endregion

        #region Coordinate ranges

        /// <summary>
        /// Gets/sets a value that represents a range transformation that maps the axis display extents into plotable coordinates and viceversa.
        /// </summary>
        public IRangeTransform RT { get; protected set; }

        /// <summary>
        /// Gets a range object defining the plottable range of the axis
        /// </summary>
        public DoubleRange DataRange
        {
            get { return RT.RangeFrom; }
        }

        /// <summary>
        /// Gets a range of the axis along the direction it is operating on
        /// </summary>
        public DoubleRange PlotRange
        {
            get { return RT.RangeTo; }
        }
        #endregion

        /// <summary>
        /// Initializes a new axis within the current drawing canvas
        /// </summary>
        /// <param name="t">plot transformation reference object used to map axis coordinates 
        /// to data coordinates.</param>
        /// <returns>the axis bounding rectangle.</returns>
        public virtual Rect Init(IRangeTransform t)
        {
            // RT must be assigned first: PlotRange and DataRange read through it, and Length and
            // lt must exist before CreateVisuals calls DataToAxis.
            RT = t;
            // Starting from Rect.Empty makes the first Union return the first rectangle unchanged,
            // so a repeated Init does not keep stale bounds.
            BoundingRect = Rect.Empty;

            Length = PlotRange.AbsWidth;
            lt = new LinearTransform(PlotRange, new DoubleRange(0.0, Length));

            CreateVisuals();

            InvalidateVisual();
            Helpers.Measure(this);

            return BoundingRect;
        }

        /// <summary>
        /// Creates the axis visuals: the line, the tickmarks and gridlines, the description, and 
        /// the data labels on the axis line.
        /// </summary>
        protected virtual void CreateVisuals()
        {
            // Clearing makes repeated calls rebuild the visuals instead of stacking copies.
            Children.Clear();
            BackgroundGeometries.Clear();

            double th = LineThickness;

            // axis line geometry code
            Geometry axisLineGeometry = GetLineGeometry(-th, 0, Length + th + 1, 0, LineThickness);


            BoundingRect = Rect.Union(BoundingRect, axisLineGeometry.Bounds);
            BackgroundGeometries.Add(new BrushPenGeometry(LineBrush, null, axisLineGeometry));

            // When both flags are off, Tickmarks is not regenerated and keeps its previous array.
            if (ShowTickmarks || ShowTickmarkLabels)
            {
                Tickmarks = TickmarksGenerator.GetTickmarks(DataRange, Length);
                if (Tickmarks != null && Tickmarks.Length > 0)
                    // If there are really any tickmarks and tickmark labels, creates them
                    CreateLinesAndLabels();
            }

            // adds the description, if title is available
            if (ShowDescription && !StringExtensions.IsNullOrWhiteSpace(Description))
                AddDescription();
        }

        /// <summary>
        /// Creates the axis gridlines, tickmarks, and data labels following the tickmarks.
        /// </summary>
        protected virtual void CreateLinesAndLabels()
        {
            List<Tickmark> linesToCreate = new List<Tickmark>(128);
            List<Tickmark> labelsToCreate = new List<Tickmark>(128);

            foreach (Tickmark t in Tickmarks)
            {
                linesToCreate.Add(t);

                if (!t.IsMajor) continue;
                labelsToCreate.Add(t);
            }

            // Guarantees there's always left/top and right/bottom tickmarks and tickmark labels
            if (labelsToCreate.Count > 1)
            {
                Tickmark left = labelsToCreate[0];
                CreateLineAndLabel(left);
                // Removes the entry so the end tickmark is not drawn a second time in the loop
                // below.
                linesToCreate.Remove(left);

                Tickmark right = labelsToCreate[labelsToCreate.Count - 1];
                CreateLineAndLabel(right);
                linesToCreate.Remove(right);
            }

            // now creates all remaining lines & labels
            foreach (Tickmark t in linesToCreate)
            {
                CreateLineAndLabel(t);
            }
        }

        /// <summary>
        /// Creates a single tickmark and, optionally, a tickmark label on the axis line.
        /// </summary>
        /// <param name="tickmark">tickmark object to be drawn.</param>
        protected virtual void CreateLineAndLabel(Tickmark tickmark)
        {
            double tickX = DataToAxis(tickmark.Value);
            Geometry tickmarkGeom = GetTickmarkGeometry(tickX, tickmark.IsMajor);

            if (tickmark.IsMajor)
            {
                if (ShowTickmarks)
                {
                    BackgroundGeometries.Add(new BrushPenGeometry(LineBrush, null, tickmarkGeom));
                    BoundingRect = Rect.Union(BoundingRect, tickmarkGeom.Bounds);
                }
                if (ShowTickmarkLabels)
                {
                    TextBlockRot label = CreateTickmarkLabel(tickmark.Value);
                    AddTickmarkLabel(label, tickX);
                }
            }
            else
            {
                // Minor tickmarks need both flags and never get a label.
                if (!ShowMinorTickmarks || !ShowTickmarks) return;

                BackgroundGeometries.Add(new BrushPenGeometry(LineBrush, null, tickmarkGeom));
                BoundingRect = Rect.Union(BoundingRect, tickmarkGeom.Bounds);
            }
        }

        /// <summary>
        /// Generates the geometry for a generic axis line (vertical, horizontal, or generically oriented).
        /// </summary>
        /// <param name="x1">start point x coordinate</param>
        /// <param name="y1">start point y coordinate</param>
        /// <param name="x2">end point x coordinate</param>
        /// <param name="y2">end point y coordinate</param>
        /// <param name="thickness">line thickness</param>
        /// <returns>a geometry object with the specified characteristics.</returns>
        protected virtual Geometry GetLineGeometry(double x1, double y1, double x2, double y2, double thickness)
        {
            Geometry g = null;
            // vertical line
            if (x1 == x2)
                g = Helpers.GetVerticalLineGeometry(y1, y2, x1, thickness);

            // horizontal line
            else if (y1 == y2)
                g = Helpers.GetHorizontalLineGeometry(x1, x2, y1, thickness);

            // oriented line
            else
                g = new LineGeometry(new Point(x1, y1), new Point(x2, y2));

            return g;
        }

        /// <summary>
        /// Generates the geometry for an axis tickmark
        /// </summary>
        /// <param name="x">x position of the tickmark</param>
        /// <param name="isMajor">flag indicating whether a major or a minor tickmark must be drawn</param>
        /// <returns>a geometry object with the specified characteristics.</returns>
        protected virtual Geometry GetTickmarkGeometry(double x, bool isMajor)
        {
            // calculate tickmark length
            double len = isMajor ? MajorTickmarkLength : MinorTickmarkLength;
            // The half thickness is added so the tick's visible length is measured from the line's
            // edge. For example, major 7 and half thickness 1 give 8 pixels.
            len += HalfThickness;

            // Right draws from 0 to +len, Left from -len to 0, and any other value draws across
            // the line from -len to +len.
            double y1 = (TickmarksDirection == TickmarksDirection.Right) ? 0 : -len;
            double y2 = (TickmarksDirection == TickmarksDirection.Left) ? 0 : len;

            return GetLineGeometry(x, y1, x, y2, HalfThickness);
        }

        /// <summary>
        /// Instantiates a tickmark label and sets its text.
        /// </summary>
        /// <param name="tickmarkValue">the label text (tickmark value).</param>
        protected virtual TextBlockRot CreateTickmarkLabel(double tickmarkValue)
        {
            string cap = Format(tickmarkValue);
            // A blank formatted value gives no label; AddTickmarkLabel then returns without adding
            // anything, but the tickmark itself is still drawn.
            if (StringExtensions.IsNullOrWhiteSpace(cap))
                return null;

            return NewLabel(cap);
        }

        /// <summary>
        /// Instantiates a TextBlock object with generic labeling properties (standard axis labels properties).
        /// </summary>
        protected virtual TextBlockRot NewLabel()
        {
            return NewLabel(null);
        }

        /// <summary>
        /// Instantiates a TextBlock object with generic labeling properties (standard axis labels properties).
        /// </summary>
        /// <param name="text">the label text (tickmark value).</param>
        protected virtual TextBlockRot NewLabel(string text)
        {
            // Every label starts untrimmed and unbounded; TrimLabel may later set Width and an
            // ellipsis.
            return new TextBlockRot()
            {
                Text = text,
                Padding = new Thickness(3, 0, 3, 0),
                TextTrimming = TextTrimming.None,
                TextWrapping = TextWrapping.NoWrap,
                MaxWidth = Double.PositiveInfinity
            };
        }

        /// <summary>
        /// Adds a tickmark label (is read from the specified element) to the axis at the 
        /// specified position (passed as parameter).
        /// </summary>
        /// <param name="label">label object to be added.</param>
        /// <param name="tickX">abscissa of the label position.</param>
        protected virtual void AddTickmarkLabel(TextBlockRot label, double tickX)
        {
            if (label is null)
                return;

            label.RotationAngle = LabelRotationAngle;
            label.AlignmentX = AlignmentX.Center;

            double y = 0;
            // The offset is the tick length plus half the line thickness, so the label starts past
            // the tick's end. For example, 7 + 1 gives y = 8. When the ticks point away from the
            // label side, the label stays at y = 0.
            double th = ShowTickmarks ? MajorTickmarkLength : 0;
            th += HalfThickness;

            if (LabelPosition == LabelPosition.Right)
            {
                label.AlignmentY = AlignmentY.Top;
                if (TickmarksDirection != TickmarksDirection.Left)
                    y = th;
            }
            else
            {
                label.AlignmentY = AlignmentY.Bottom;
                if (TickmarksDirection != TickmarksDirection.Right)
                    y = -th;
            }

            // The label has to be in Children before the collision test, which skips it by
            // reference. It is removed again if it overlaps.
            Children.Add(label);
            TrimLabel(label);

            label.Position = new Point(tickX, y);

            // automatic labels skipping in case of collisions
            if (IsCollisionFound(label))
            {
                Children.Remove(label);
            }
            else
                BoundingRect = Rect.Union(BoundingRect, label.BoundingGeometry.Bounds);
        }

        /// <summary>
        /// Checks the width of a label and trims it if it is wider that the width allowed for a single label.
        /// </summary>
        /// <param name="label"></param>
        protected virtual void TrimLabel(TextBlockRot label)
        {
            // Values below 16, including the default 0, turn trimming off.
            if (MaxLabelWidth < 16) return;

            // use this additional check for labels to prevent too thin trimmed labels
            label.Measure(Helpers.InfiniteSize);
            if (label.DesiredSize.Width > MaxLabelWidth)
            {
                label.Width = MaxLabelWidth;
                label.TextTrimming = TextTrimming.CharacterEllipsis;
                // The full text stays reachable through the tooltip once the label is cut with an
                // ellipsis.
                label.ToolTip = label.Text;
            }
        }

        /// <summary>
        /// Scan for collisions of the specified label with all other Children of this Canvas, as well
        /// as the axis bounds
        /// </summary>
        /// <param name="label">element object to be checked for collisions with all items currently 
        /// present on the axis and the axis bounds.</param>
        /// <returns>true if the label overlap another element, false if it doesn't collide.</returns>
        private bool IsCollisionFound(TextBlockRot label)
        {
            // Every label is tested against all existing children, so the cost grows with the
            // square of the label count.
            Geometry gl = label.BoundingGeometry;

            foreach (UIElement ui in Children)
            {
                if (ui is null || ui == label)
                    continue;

                if (ui is TextBlockRot)
                {
                    TextBlockRot bl = ui as TextBlockRot;
                    IntersectionDetail intersect = bl.BoundingGeometry.FillContainsWithDetail(gl);

                    // Any relation other than Empty counts as a collision, including full
                    // containment in either direction.
                    if (intersect != IntersectionDetail.Empty) return true;
                }
                else
                {
                    // Non-label children are compared using their panel position and DesiredSize,
                    // so they must already be measured.
                    Point pos = new Point(GetX(ui), GetY(ui));
                    Rect rct = new Rect(pos, ui.DesiredSize);
                    if (rct.IntersectsWith(gl.Bounds)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a description label for an axis if it is in visible bounds
        /// </summary>
        protected virtual void AddDescription()
        {
            // Created without text; ReduceText fills in the possibly shortened title.
            TextBlockRot desc = NewLabel();

            Size lbl = ReduceText(desc);

            desc.AlignmentX = AlignmentX.Center;
            desc.AlignmentY = AlignmentY.Top;

            // subtracts the label size along the line to calculate the label position, default is on bottom of the axis
            double y = BoundingRect.Bottom;

            // switch to top if labels are positioned on the left side
            if (LabelPosition == LabelPosition.Left)
            {
                desc.AlignmentY = AlignmentY.Bottom;
                y = BoundingRect.Top;
                // Without labels, the label padding (3 pixels from NewLabel) serves as the gap
                // above the axis.
                if (!ShowTickmarkLabels)
                    y -= desc.Padding.Left;
            }

            Children.Add(desc);
            // Centred on the middle of the axis length.
            desc.Position = new Point(Length * 0.5, y);
            BoundingRect = Rect.Union(BoundingRect, desc.BoundingGeometry.Bounds);
        }

        /// <summary>
        /// Checks the width of the description and reduces it if it is greater than the length of the axis
        /// </summary>
        /// <param name="legend">legend label to work with</param>
        /// <returns>the size of the legend</returns>
        private Size ReduceText(TextBlock legend)
        {
            double maxD = Length;
            string title = Description;
            double width = 0.0;
            bool isReduced = false;

            TextBlock lbl = NewLabel();
            int i = 1;
            // Tries ReduceString(1), ReduceString(2) and so on until the text is narrower than the
            // axis or becomes empty. After Description.Length attempts the last candidate is kept,
            // even if it is still too wide.
            while (i <= Description.Length)
            {
                lbl.Text = title;
                lbl.Measure(Helpers.InfiniteSize);
                width = lbl.DesiredSize.Width;

                // break if label is small enough
                if (width < maxD || title.Length == 0)
                {
                    break;
                }

                isReduced = true;

                // shorten the title
                title = ReduceString(i);

                i++;
            }

            legend.Text = lbl.Text;
            legend.Measure(Helpers.InfiniteSize);

            // The tooltip is set only when the text was actually shortened.
            if (isReduced)
                legend.ToolTip = Description;

            // get height
            double height = lbl.DesiredSize.Height;

            // create and return size

            return new Size(width, height);
        }

        /// <summary>
        /// When reducing the text, this method handles the output string that has one of the following formats:
        /// 1 . "Quantity", 	e.g. "Mass"
        /// 2 . "Quantity [Unit]", 	e.g. "Mass [g]"
        /// if parameter passed is greater than 1: "Quanti..."  or "Quantity" [Uni...]
        /// Sample calls:
        ///		ReduceString( 0 ) returns "Mass" in both cases
        ///		ReduceString( 1 ) returns "Mas..." or "Mass [...]" respectively
        ///		ReduceString( 2 ) returns "Ma...", ""Mass [Uni...]" respectively
        /// </summary>
        /// <param name="n">number of characters to remove</param>
        /// <returns></returns>
        private string ReduceString(int n)
        {
            string result = String.Empty;
            // Must match the " [" separator written by SetDescription.
            int indexOfSpace = Description.IndexOf(" [", StringComparison.Ordinal);

            // case 1
            if (indexOfSpace < 0)
            {
                int index = Description.Length;
                result = Description.Substring(0, index - n);
                result += "...";
                return result;
            }

            // While n is smaller than the name length, the cut is taken from the end of the name
            // and the unit is kept. For example, "Mass [g]" gives "Mas... [g]" for n = 1 and "M...
            // [g]" for n = 3.
            if (n < indexOfSpace)
            {
                int index = indexOfSpace - n;
                result = Description.Remove(index, n);
                result = result.Insert(index, "...");
                return result;
            }

            // if n >= indexOfSpace
            {
                // Once the name is used up, the name and brackets are dropped and the unit alone
                // is cut from its end. For example, "Mass [kg/s]" gives "kg/s" for n = 4, "kg/..."
                // for n = 5 and "..." from n = 8 on.
                int part = indexOfSpace - n;
                result = Description.Substring(indexOfSpace + 2);
                indexOfSpace = result.IndexOf("]", StringComparison.Ordinal);
                if (indexOfSpace >= 0)
                    result = result.Substring(0, indexOfSpace);

                part = Math.Max(0, part + result.Length);

                if (part < result.Length)
                {
                    result = result.Substring(0, part);
                    result += "...";
                }
                return result;
            }
        }

        /// <summary>
        /// Delegate for a action to format double values for plot tickmark labels
        /// </summary>
        /// <param name="value">the value to format</param>
        /// <returns>a string representing the value to be displayed as a label along an axis</returns>
	    public delegate string FormatValueHandler(double value);

        /// <summary>
        /// Delegate that can be specified to custom format the output axis labels
        /// </summary>
        public FormatValueHandler FormatValue;

        /// <summary>
        /// Format function for tickmram label values. This function can be optionally overrided in the
        /// derived classes to specify a custon format for axis values
        /// </summary>
        /// <param name="value">value to fromat</param>
        /// <returns>string representing the formatted value for display</returns>
        public virtual string Format(double value)
        {
            if (FormatValue != null)
                return FormatValue(value);
            // The default text follows the current thread culture, including its decimal
            // separator.
            return value.ToString();
        }
    }
}
