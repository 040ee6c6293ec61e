/*
 * Lets the user drag out a selection on a plot and then sets the plot's visible data area from it.
 * Mouse moves either resize the selection from FirstPosition or, in alternate mode, shift both
 * corners and push them back inside the allowed rect. OnRender draws a rectangle, a bar or an
 * arrow line depending on AreaSelectionMode, plus axis strips and edge labels, and turns red when
 * the data extent is too small. Finish downgrades too-small selections to Aborted, and
 * InternalFinish turns the exit code into a new Plot.DataArea and redraws.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Talrelor.UI.Plotting
{
    public class AreaTool : PlotTool
    {
        private AreaSelectionMode _areaMode;
        protected override void Initialize()
        {
            base.Initialize();
            Opacity = 0.8;
            AreaSelectionMode = AreaSelectionMode.Rectangle;
            Stroke = new SolidColorBrush(Color.FromRgb(51, 153, 255));
            StrokeThickness = 1;
            
            // Fill is a clone so that lowering its Opacity to 0.5 leaves the Stroke brush fully
            // opaque.
            Fill = Stroke.Clone();
            Fill.Opacity = 0.5;

            ActivationDistance = Limit;

            CursorPath = "AreaTool.cur";

            // Aliased edge mode turns off antialiasing, so the one-unit outline is drawn crisp
            // rather than blurred across pixels.
            RenderOptions.SetEdgeMode(this, EdgeMode.Aliased);
        }
        public AreaTool()
        { }
        public AreaTool(Plot plot) : base(plot)
        {
        }

        public AreaSelectionMode AreaSelectionMode { get { return _areaMode; } set { _areaMode = value; } }

        private bool _KeepAspectRatio;
        public bool KeepAspectRatio { get { return _KeepAspectRatio; } set { _KeepAspectRatio = value; } }

        private Brush _Fill;
        public Brush Fill { get { return _Fill; } set { _Fill = value; } }

        private Brush _Stroke;
        public Brush Stroke { get { return _Stroke; } set { _Stroke = value; } }

        private double _StrokeThickness;
        public double StrokeThickness { get { return _StrokeThickness; } set { _StrokeThickness = value; } }

        /// <summary>
        /// Normalizes the two drag corners so the area is the same whichever way the user dragged.
        /// For First (200,50) and Second (100,150) it yields min X 100, min Y 50, max X 200 and max
        /// Y 150. It is rebuilt on every read.
        /// </summary>
        public RangeArea SelectedPlotArea
        {
            get
            {
                return new RangeArea(
                    Math.Min(FirstPosition.X, SecondPosition.X),
                    Math.Min(FirstPosition.Y, SecondPosition.Y),
                    Math.Max(FirstPosition.X, SecondPosition.X),
                    Math.Max(FirstPosition.Y, SecondPosition.Y) );
            }
        }

        /// <summary>
        /// The same area with both corners mapped through Plot.T.PlotToData; it is recomputed on
        /// each read, so it follows the current positions.
        /// </summary>
        public RangeArea SelectedDataArea
        {
            get
            {
                RangeArea area = SelectedPlotArea;
                area.TopLeft = Plot.T.PlotToData(area.TopLeft);
                area.BottomRight = Plot.T.PlotToData(area.BottomRight);
                return area;
            }
        }

        /// <summary>
        /// For a Normal exit, the code is downgraded to Aborted when either the data area or the
        /// on-screen drawing rect is too small for the current mode, so a tiny accidental drag does
        /// not change the view. Other exit codes pass to base.Finish unchanged.
        /// </summary>
        protected override void Finish(ExitCode exitCode)
        {
            Plot.Cursor = null;
            RangeArea area = SelectedDataArea;
            Rect rectangle = GetDrawingRect();
            if (exitCode == ExitCode.Normal)
            {
                if (IsTooSmall(area) || IsTooSmall(rectangle))
                    exitCode = ExitCode.Aborted;
            }
            base.Finish(exitCode);
        }

        /// <summary>
        /// Normal uses the selected data ranges but replaces one axis per mode: VerticalBar takes
        /// the plot's current Y range, and HorizontalBar and VerticalLine take its current X range.
        /// HorizontalLine writes the X range to the plot before AutoscaleY(null) is called for Y.
        /// Alternate autoscales both axes; any other code returns and leaves the plot untouched.
        /// </summary>
        public override void InternalFinish(ExitCode exitCode)
        {
            RangeArea area = SelectedDataArea;
            DoubleRange rangeX = area.RangeX;
            DoubleRange rangeY = area.RangeY;

            if (exitCode == ExitCode.Normal)
            {
                switch (AreaSelectionMode)
                {
                    case AreaSelectionMode.VerticalBar:
                        rangeY = Plot.DataRangeY;
                        break;
                    case AreaSelectionMode.HorizontalBar:
                        rangeX = Plot.DataRangeX;
                        break;
                    case AreaSelectionMode.VerticalLine:
                        rangeX = Plot.DataRangeX;
                        break;
                    case AreaSelectionMode.HorizontalLine:
                        Plot.DataRangeX = rangeX;
                        rangeY = Plot.AutoscaleY(null);
                        break;
                }
            }
            else if (exitCode == ExitCode.Alternate)
            {
                rangeX = Plot.AutoscaleX(null);
                rangeY = Plot.AutoscaleY(null);
            }
            else return;

            Plot.DataArea = new RangeArea(rangeX, rangeY);
            Plot.Redraw();
            
        }

        /// <summary>
        /// A double click while the tool is active or pre-active ends it with Alternate, which
        /// InternalFinish turns into autoscaling of both axes.
        /// </summary>
        protected override void PlotMouseDown(object sender, MouseButtonEventArgs e)
        {
            base.PlotMouseDown(sender, e);
            if (IsActive || IsPreActive)
            {
                if (e.ClickCount > 1)
                    Finish(ExitCode.Alternate);
            }
        }

        protected override void PlotMouseMove(object sender, MouseEventArgs e)
        {
            // The old SecondPosition is kept before the base handler runs, so the mouse movement
            // can be measured as the change in SecondPosition.
            Point oldP2 = SecondPosition;
            base.PlotMouseMove(sender, e);
            if (IsActive)
            {
                Vector v;
                // move tool
                if (AlternateMode())
                {
                    // Alternate mode drags the whole selection: FirstPosition is shifted by the
                    // same delta as SecondPosition, which keeps the size. NeedCorrection then
                    // moves both corners back inside the allowed rect.
                    v = SecondPosition - oldP2;
                    FirstPosition += v;
                    if (NeedCorrection(out v))
                    {
                        FirstPosition += v;
                        SecondPosition += v;
                    }
                }
                // new size
                else
                {
                    // Otherwise the drag resizes, with FirstPosition as the fixed anchor and v as
                    // the vector from it to SecondPosition.
                    v = SecondPosition - FirstPosition;
                    if (KeepAspectRatio)
                    {
                        // Width follows height times the plot area aspect. On a 400x200 area, a 50
                        // drag in Y gives an X of 100. The X direction follows the sign of the
                        // horizontal drag.
                        v.X = (v.X < 0 ? -1 : 1) * Math.Abs(v.Y) * Plot.PlotArea.AbsWidth / Plot.PlotArea.AbsHeight;
                        SecondPosition = FirstPosition + v;
                    }
                }
            }
        }
        /// <summary>
        /// Returns in v the shift that brings SelectedPlotArea back inside GetAllowedRect, and true
        /// when any shift is needed. With an allowed left of 10 and an area left of 4, v.X is 6.
        /// The right and bottom checks run after the left and top ones, so when the area overflows
        /// both sides of an axis, the later value wins.
        /// </summary>
        private bool NeedCorrection(out Vector v)
        {
            v = new Vector(0, 0);
            Rect allowedArea = GetAllowedRect();
            RangeArea rArea = SelectedPlotArea;
            if (rArea.Left < allowedArea.Left)
                v.X = allowedArea.Left - rArea.Left;
            if (rArea.Right > allowedArea.Right)
                v.X = allowedArea.Right - rArea.Right;
            if (rArea.Top < allowedArea.Top)
                v.Y = allowedArea.Top - rArea.Top;
            if (rArea.Bottom > allowedArea.Bottom)
                v.Y = allowedArea.Bottom - rArea.Bottom;
            return v.X != 0 || v.Y != 0;
        }

        /// <summary>
        /// Draws nothing when the tool is inactive or the drawing rect is under the size limit.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            if (!IsActive)
                return;

            Rect rect = GetDrawingRect();
            if (IsTooSmall(rect))
                return;

            Brush oldFill = Fill;
            Brush oldStroke = Stroke;
            // A selection too small in data terms is drawn in red. Brushes.Red is frozen, so it is
            // cloned before its Opacity can be set. Fill and Stroke are swapped in the properties
            // because DrawAxisRect and DrawArrowLine read them there, and they are restored before
            // the labels are drawn.
            if (IsTooSmall(SelectedDataArea))
            {
                Stroke = Brushes.Red;
                Fill = Stroke.Clone();
                Fill.Opacity = 0.5;
            }
            // Bar modes already span the whole plot in one direction, so the axis strips are drawn
            // only for the other modes.
            if (AreaSelectionMode != AreaSelectionMode.HorizontalBar
                && AreaSelectionMode != AreaSelectionMode.VerticalBar)
            {
                if (Plot.XAxis != null)
                    DrawAxisRect(Plot.XAxis, dc, rect);
                if (Plot.YAxis != null)
                    DrawAxisRect(Plot.YAxis, dc, rect);
            }

            Pen pen = new Pen(Stroke, StrokeThickness);
            // Line modes draw a double-headed arrow; rectangle and bar modes draw the filled
            // rectangle.
            if (AreaSelectionMode == AreaSelectionMode.HorizontalLine ||
                AreaSelectionMode == AreaSelectionMode.VerticalLine)
            {
                DrawArrowLine(dc, pen, rect);
            }
            else
            {
                dc.DrawRectangle(Fill, pen, rect);
            }
            
            Fill = oldFill;
            Stroke = oldStroke;
            DrawText(dc, rect);
        }

        /// <summary>
        /// Chooses which edge labels to show. HorizontalLine and VerticalBar skip the Top and
        /// Bottom Y values, VerticalLine and HorizontalBar skip the Left and Right X values, and
        /// other modes show all four.
        /// </summary>
        private void DrawText(DrawingContext dc, Rect rect)
        {
            bool drawHor = true;
            bool drawVert = true;
            switch (AreaSelectionMode)
            {
                case AreaSelectionMode.HorizontalLine:
                case AreaSelectionMode.VerticalBar:
                    drawHor = false;
                    break;
                case AreaSelectionMode.VerticalLine:
                case AreaSelectionMode.HorizontalBar:
                    drawVert = false;
                    break;
            }
            if (drawVert)
            {
                DrawText(dc, rect, Dock.Left);
                DrawText(dc, rect, Dock.Right);
            }
            if (drawHor)
            {
                DrawText(dc, rect, Dock.Top);
                DrawText(dc, rect, Dock.Bottom);
            }
        }

        /// <summary>
        /// Shapes the screen rect for each mode. Line modes shrink to a band 2 * StrokeThickness
        /// thick, centred on FirstPosition; with thickness 1 and FirstPosition.Y 50, HorizontalLine
        /// gives Y 49 and height 2. Bar modes stretch across the whole plot area in the other
        /// direction, and Rectangle keeps the normalized selection.
        /// </summary>
        protected Rect GetDrawingRect()
        {
            Rect rView = SelectedPlotArea.Rect;
            switch (AreaSelectionMode)
            {
                case AreaSelectionMode.HorizontalLine:
                    rView.Y = FirstPosition.Y - StrokeThickness;
                    rView.Height = 2 * StrokeThickness;
                    break;
                case AreaSelectionMode.VerticalLine:
                    rView.X = FirstPosition.X - StrokeThickness;
                    rView.Width = 2 * StrokeThickness;
                    break;
                case AreaSelectionMode.VerticalBar:
                    rView.Y = Plot.PlotArea.Top;
                    rView.Height = Plot.PlotArea.AbsHeight;
                    break;
                case AreaSelectionMode.HorizontalBar:
                    rView.X = Plot.PlotArea.Left;
                    rView.Width = Plot.PlotArea.AbsWidth;
                    break;
            }

            return rView;
        }

        /// <summary>
        /// Draws the line-mode marker: arrowheads h = 4 in from each end, a shaft between them
        /// shortened by halfH at each end, and end ticks Limit long across the rect edges. For
        /// rect.Left 100, the left arrowhead sits at X 104 and the shaft starts at 106.
        /// </summary>
        private void DrawArrowLine(DrawingContext dc, Pen pen, Rect rect)
        {
            double yOffset = Limit / 2;
            double h = 4;
            double halfH = h / 2;
            if (AreaSelectionMode == AreaSelectionMode.HorizontalLine)
            {
                Point p = new Point(rect.Left + h, FirstPosition.Y);
                dc.DrawGeometry(Fill, pen, Symbols.TriangleLeft(h, p));
                
                Point p2 = new Point(rect.Right - h, p.Y);
                dc.DrawGeometry(Fill, pen, Symbols.TriangleRight(h, p2));

                p.X += halfH;
                p2.X -= halfH;
                dc.DrawLine(pen, p, p2);
                dc.DrawLine(pen, new Point(rect.Left, p.Y - yOffset), new Point(rect.Left, p.Y + yOffset));
                dc.DrawLine(pen, new Point(rect.Right, p.Y - yOffset), new Point(rect.Right, p.Y + yOffset));
            }
            else
            {
                Point p = new Point(FirstPosition.X, rect.Top + h);
                dc.DrawGeometry(Fill, pen, Symbols.TriangleUp(h, p));

                Point p2 = new Point(p.X, rect.Bottom - h);
                dc.DrawGeometry(Fill, pen, Symbols.TriangleDown(h, p2));

                p.Y += halfH;
                p2.Y -= halfH;
                dc.DrawLine(pen, p, p2);
                dc.DrawLine(pen, new Point(p.X - yOffset, rect.Top), new Point(p.X + yOffset, rect.Top));
                dc.DrawLine(pen, new Point(p.X - yOffset, rect.Bottom), new Point(p.X + yOffset, rect.Bottom));
            }
        }

        /// <summary>
        /// Draws a strip Limit thick just outside the plot area beside the axis, filled with Fill
        /// and covering the selection's extent along that axis. An X axis gets the strip below the
        /// plot area unless it is docked at the top; a Y axis gets it to the right unless it is
        /// docked left. Rect is a struct, so the caller's rect is unchanged.
        /// </summary>
        private void DrawAxisRect(Axis axis, DrawingContext dc, Rect rc)
        {
            double d = Limit;
            if (axis is XAxis)
            {
                rc.Height = d;
                rc.Y = Plot.PlotArea.Bottom;
                if ((axis as XAxis).Dock == XAxisDock.Top)
                    rc.Y = Plot.PlotArea.Top - d;
            }
            else
            {
                rc.Width = d;
                rc.X = Plot.PlotArea.Right;
                if ((axis as YAxis).Dock == YAxisDock.Left)
                    rc.X = Plot.PlotArea.Left - d;
            }

            dc.DrawRectangle(Fill, null, rc);
        }
        /// <summary>
        /// Rectangle mode counts as too small only when both width and height are under Limit, so a
        /// long thin drag still passes. VerticalLine and HorizontalBar test the height and all
        /// other modes test the width, which is the extent GetDrawingRect leaves as selected in
        /// each mode.
        /// </summary>
        protected virtual bool IsTooSmall(Rect rect)
        {
            if (AreaSelectionMode == AreaSelectionMode.Rectangle)
                return rect.Width < Limit && rect.Height < Limit;
            else if (AreaSelectionMode == AreaSelectionMode.VerticalLine ||
                AreaSelectionMode == AreaSelectionMode.HorizontalBar )
                return rect.Height < Limit;
            else
                return rect.Width < Limit;
        }
        /// <summary>
        /// Mirrors the screen check in data terms: the plot's validity test is applied to the whole
        /// area for Rectangle, to the Y range for VerticalLine and HorizontalBar, and to the X
        /// range for the rest.
        /// </summary>
        protected virtual bool IsTooSmall(RangeArea area)
        {
            if (AreaSelectionMode == AreaSelectionMode.Rectangle)
                return !Plot.IsValidDataArea(area);
            else if (AreaSelectionMode == AreaSelectionMode.VerticalLine ||
                AreaSelectionMode == AreaSelectionMode.HorizontalBar)
                return !Plot.IsValidDataRange(area.RangeY);
            else
                return !Plot.IsValidDataRange(area.RangeX);
        }

        /// <summary>
        /// Each label sits at the middle of one edge of rect and is aligned away from it, so the
        /// text lands outside the shape. Left and Right show FormatX of the data edges, Top and
        /// Bottom show FormatY. The shared TextDrawer alignment is set on every call because each
        /// edge needs a different one.
        /// </summary>
        void DrawText(DrawingContext dc, Rect rect, Dock dockPosition)
        {
            RangeArea dataArea = SelectedDataArea;
            Point pos = new Point();
            string text = "";

            switch (dockPosition)
            {
                case Dock.Left:
                    text = Plot.FormatX(dataArea.Left);
                    pos.X = rect.Left;
                    pos.Y = rect.Top + rect.Height / 2;
                    TextDrawer.HorizontalAlignment = HorizontalAlignment.Right;
                    TextDrawer.VerticalAlignment = VerticalAlignment.Center;
                    break;
                case Dock.Right:
                    text = Plot.FormatX(dataArea.Right);
                    pos.X = rect.Right;
                    pos.Y = rect.Top + rect.Height / 2;
                    TextDrawer.HorizontalAlignment = HorizontalAlignment.Left;
                    TextDrawer.VerticalAlignment = VerticalAlignment.Center;
                    break;
                case Dock.Top:
                    text = Plot.FormatY(dataArea.Top);
                    pos.X = rect.Left + rect.Width / 2;
                    pos.Y = rect.Top;
                    TextDrawer.HorizontalAlignment = HorizontalAlignment.Center;
                    TextDrawer.VerticalAlignment = VerticalAlignment.Bottom;
                    break;
                case Dock.Bottom:
                    text = Plot.FormatY(dataArea.Bottom);
                    pos.X = rect.Left + rect.Width / 2;
                    pos.Y = rect.Bottom;
                    TextDrawer.HorizontalAlignment = HorizontalAlignment.Center;
                    TextDrawer.VerticalAlignment = VerticalAlignment.Top;
                    break;
            }

            TextDrawer.DrawText(dc, text, pos);
        }

    }
}
