using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;

namespace Talrelor.UI.Plotting
{
    public class DataSeries : XYPanel, IPlotElement, IAnnotationElement, ICollisionElement
    {
        /// <summary>
        /// Set only by Init. While it is null, OnRender draws nothing and Redraw returns false.
        /// </summary>
        protected IPlotTransform T;

        public DataSeries()
        {
            Initialize();
        }

        public DataSeries(DataPoints dataPoints)
            : this()
        {
            DataPoints = dataPoints;
        }

        //-----------------------------------------------------------------------
        // the classes inheriting from DataSeries, namely BarSeries, CurveSeries
        // MarkerSeries, PeakSeries, and TextPanel also need to initialize the
        // respective properties in the following overridden method.
        protected virtual void Initialize()
        {
            // Distances are in plot units. 0 turns reduction off.
            ReductionWidth = 1;
            MinimumLabelWidth = 20;
            ShowAnnotations = false;
            IsCollisionTesting = true;

            SelectedDataPoints = new List<int>();
            // -1 means no point is preselected.
            PreSelectedDataPoint = -1;

            IndividualAppearance = new Dictionary<int, BrushPen>();
        }

        //-----------------------------------------------------------------------
        // DataPoints property and associated data operations

        public static readonly DependencyProperty DataPointsProperty =
            DependencyProperty.Register("DataPoints", typeof(DataPoints), typeof(DataSeries),
                new UIPropertyMetadata(null, OnDataPointsChanged));

        public DataPoints DataPoints
        {
            get { return (DataPoints)GetValue(DataPointsProperty); }
            set { SetValue(DataPointsProperty, value); }
        }

        private static void OnDataPointsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // keep this logic delegated to the DataPointsChanged method to
            // allow it to be overridden in derived classes, for example, a
            // derived ProteinSeries class may need to initialize new height
            // values if the properties are different after having changed.
            DataSeries s = d as DataSeries;
            s.DataPointsChanged(e);
            s.InvalidateVisual();
        }

        internal void DataPointsChanged(DependencyPropertyChangedEventArgs e)
        {
            // internal to allow use in derived classes
            DataPoints dpsOld = e.OldValue as DataPoints;
            // The old list is detached before the reset and the new one is attached after it, so
            // events from the previous list can no longer rebuild or clear this series.
            if (dpsOld != null) dpsOld.ListChanged -=
                new DataPointsChangedEventHandler(DataPointsListChanged);
            // A null argument is treated as an index change, so labels and selection tied to the
            // old list's indices are discarded.
            DataPointsListChanged(null, null);

            DataPoints dpsNew = e.NewValue as DataPoints;
            if (dpsNew != null) dpsNew.ListChanged +=
                new DataPointsChangedEventHandler(DataPointsListChanged);
        }

        private void DataPointsListChanged(object sender, DataPointsChangedEventArgs e)
        {
            // free up memory so that the plot points can be reconstructed
            PlotPoints = null;
            InvalidateVisual();
            // storedLabels, SelectedDataPoints and the selection frames are keyed by data point
            // index. They are dropped whenever indices shift or on a full reset, because they
            // would otherwise point at the wrong data.
            if (e == null || e.IndicesChanged)
            {
                ClearAnnotations();
                storedLabels.Clear();
                SelectedDataPoints.Clear();
                selectionGeometries.Clear();
            }
        }

        //-----------------------------------------------------------------------
        // PlotPoints related members

        public PlotPoints PlotPoints
        {
            get;
            protected set;
        }

        protected PlotPoints SortedPoints
        {
            get;
            set;
        }

        //-----------------------------------------------------------------------
        // properties defining the appearance of the DataSeries object

        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(DataSeries),
            new PropertyMetadata(null, OnFillOrOutlineChanged));

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        public static readonly DependencyProperty OutlineProperty =
            DependencyProperty.Register("Outline", typeof(Pen), typeof(DataSeries),
            new PropertyMetadata(null, OnFillOrOutlineChanged));

        public Pen Outline
        {
            get { return (Pen)GetValue(OutlineProperty); }
            set { SetValue(OutlineProperty, value); }
        }

        private static void OnFillOrOutlineChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataSeries ds = d as DataSeries;
            // Nulling the geometries makes the next render rebuild them with the new brush.
            ds.BackgroundGeometries = null;
            ds.InvalidateVisual();
        }

        // individual appearances of one or more of the member data points

        public Dictionary<int, BrushPen> IndividualAppearance
        {
            get;
            protected set;
        }

        //-----------------------------------------------------------------------
        // data reduction related members

        public int ReductionWidth
        {
            get;
            set;
        }

        // 2010 3 2, control the annotations
        public bool ShowAnnotations
        {
            get;
            set;
        }

        public double MinimumLabelWidth
        {
            get;
            set;
        }

        public bool IsCollisionTesting
        {
            get;
            set;
        }

        //-----------------------------------------------------------------------
        // data points aliasing members

        #region data points aliasing

        bool aliasing;
        public bool Aliasing
        {
            get { return aliasing; }
            set
            {
                if (aliasing != value)
                {
                    aliasing = value;
                    // Aliased mode snaps edges to pixels. Unspecified restores the inherited mode.
                    RenderOptions.SetEdgeMode(this, aliasing ? EdgeMode.Aliased : EdgeMode.Unspecified);
                }
            }
        }

        #endregion // data points aliasing

        // extra space around moved point to detect mouse over. Default is 0
        public double HitTestTolerance
        {
            get;
            set;
        }

        //-----------------------------------------------------------------------
        // IPlotElement implementation

        public virtual DoubleRange GetXRange()
        {
            if (DataPoints == null) return DoubleRange.Empty;
            else return DataPoints.RangeX;
        }

        public virtual DoubleRange GetYRange(DoubleRange rangeX)
        {
            if (DataPoints == null) return DoubleRange.Empty;
            // if the DataPoints are within the plot area, simply return the
            // RangeY. Else get the range of DataPoints within the plot area
            else
            {
                DoubleRange result = DataPoints.RangeY;
                // When rangeX covers the whole X range of the data, RangeY is already correct.
                // Otherwise only the points inside rangeX are scanned.
                if (!rangeX.Contains(DataPoints.RangeX))
                    result = MathHelper.GetYRange(rangeX, DataPoints);
                return result;
            }
        }

        public virtual void Init(Size plotSize, IPlotTransform plotTransformation)
        {
            // T must be assigned before CreatePlotPoints and CreateGeometries, which both read it.
            T = plotTransformation;
            PlotPoints = null;
            BackgroundGeometries = null;
            ClearAnnotations();
            ClearSelection();
            // An empty or null DataPoints leaves PlotPoints null, and nothing is drawn.
            if (DataPoints != null && DataPoints.Count > 0)
            {
                PlotPoints = CreatePlotPoints();
                // do not proceed here because there is collision testing for
                // the geometries and we might not have the PlotPoints if there
                // is nothing to plot, for example. Or, we have collision
                // testing but haven't given the annotations rows and calumns
                if (PlotPoints != null && PlotPoints.Count > 0)
                {
                    BackgroundGeometries = CreateGeometries();

                    // not call below for AnnotatedSeries, its collision will
                    // be done via RedrawSelection. But, not below for
                    // unannotated series so as to possibly show selection rather
                    // than redraw them all.
                    if (!ShowAnnotations) RedrawSelection();
                }
            }

            InvalidateVisual();
        }

        /// <summary>
        /// Rebuilds with the last transform. It returns false before the first Init.
        /// </summary>
        public virtual bool Redraw()
        {
            if (T == null) return false;
            else
            {
                Init(new Size(), T);
                return true;
            }
        }

        //-----------------------------------------------------------------------
        // plot points computation

        protected RangeArea DataArea
        {
            get { return T.DataArea; }
        }

        protected DoubleRange DataRangeX
        {
            get { return T.TX.RangeFrom; }
        }

        protected DoubleRange DataRangeY
        {
            get { return T.TY.RangeFrom; }
        }

        protected DoubleRange PlotRangeX
        {
            get { return T.TX.RangeTo; }
        }

        protected DoubleRange PlotRangeY
        {
            get { return T.TY.RangeTo; }
        }

        protected Point DataToPlot(DataPoint point)
        {
            return T.DataToPlot(point.Point);
        }

        protected Point PlotToData(PlotPoint point)
        {
            return T.PlotToData(point.Point);
        }

        /// <summary>
        /// Builds screen points from DataPoints through T. Points outside DataArea are skipped, and
        /// each kept PlotPoint stores its source index i, so PlotPoints indices and DataPointIndex
        /// values differ once anything is skipped or reduced. SortedPoints exists only in
        /// Alternating order.
        /// </summary>
        protected virtual PlotPoints CreatePlotPoints()
        {
            int count = DataPoints.Count;
            PlotPoints points = new PlotPoints(count);
            if (DataPoints.SortOrder == SortOrder.Alternating)
                SortedPoints = new PlotPoints(count);

            for (int i = 0; i < count; i++)
            {
                Point dp = DataPoints[i].Point;
                if (!T.DataArea.Contains(dp)) continue;

                dp = T.DataToPlot(dp);
                PlotPoint pp1 = new PlotPoint(dp, i);
                if (ReductionWidth == 0)
                {
                    // data reduction is switched off
                    points.Add(pp1);
                }
                else if (DataPoints.SortOrder == SortOrder.Alternating)
                {
                    // since the alternating order has been treated as unsorted
                    // in the MathHelper.FindRange methods, we use a cloned
                    // PlotPoints (or points2) to assist the collision detection
                    int j = MathHelper.GetIndexGE(pp1.X, SortedPoints);

                    // overlap check: add to selected (points) and all (sortedPoints)
                    if (!PointsDoOverlap(pp1, j))
                    {
                        points.Add(pp1);
                        if (j < 0) SortedPoints.Add(pp1);
                        else SortedPoints.Insert(j, pp1);
                    }
                }
                else
                {
                    // otherwise, use the unclone PlotPoints bypassing all checks
                    // if nothing has been added yet
                    bool flag = (points.Count == 0);

                    // if the distance between the last point added to points list
                    // and the current point is big enough, add this point too
                    if (points.Count > 0)
                    {
                        // Each point is compared only with the last point kept, not with the last
                        // point seen. With ReductionWidth 1 and the last kept point at (10,5), a
                        // point at (10.6,5.5) is 0.78 away and is dropped, and the kept point is
                        // marked as hiding others. A point at (11.5,5) is 1.5 away and is kept.
                        Vector vec = points[points.Count - 1].Point - dp;
                        if (vec.Length > ReductionWidth) flag = true;

                        // now tell the plotting that this plot point is hiding
                        // an invisible data point
                        else points.GetAt(points.Count - 1).IsHidingOthers = true;
                    }

                    if (flag) points.Add(pp1);
                }
            }

            return points;
        }

        //
        // We use PlotArea distances to test whether two points overlap: i.e.
        // they are both ReductionWidth wide on screen, for example:
        //
        //            p1          p2
        //              ',       ,'
        //                '.   .'
        //    -------------- 1 --------------------
        //
        //    p1..p2 both ReductionWidth. if its too small then we skip adding.
        //
        // To check multiple points we add the last point first or the first point
        // if there is no point at position index - 1.
        //
        protected bool PointsDoOverlap(PlotPoint pt, int index)
        {
            if (SortedPoints.Count == 0) return false;

            // if index is negative, the pt is > the last point, so add both
            if (index < 0) index = SortedPoints.Count - 1;

            // otherwise, it's the first point and we search both sides of it
            // until we find a |dy| upper points or more than ReductionWidth
            // set the HiddenPointFlag to true for plotted points that hide any
            int i = index - 1;
            for ( ; i >= 0; i--)
            {
                int flag = checkDistance(pt, i);
                if (flag > 0) break;
                else if (flag < 0) return true;
            }

            i = index;
            for ( ; i < SortedPoints.Count; i++)
            {
                int flag = checkDistance(pt, i);
                if (flag > 0) break;
                else if (flag < 0) return true;
            }

            return false;
        }

        //
        // This method returns 1 if index is passed the right bound (dx > RW)
        // and -1 if the pt is within the right bound of point at index and hide
        // the point at index - to be plotted later (dy small but dx large).
        //
        private int checkDistance(PlotPoint pt, int index)
        {
            // speed up the computation
            double dx = Math.Abs(pt.X - SortedPoints[index].X);
            if (dx > ReductionWidth) return 1;

            // if the points overlap, set the HiddenPointFlag to true and
            // return a negative value to indicate that they do overlap
            dx = Math.Abs(pt.Y - SortedPoints[index].Y);
            if (dx < ReductionWidth)
            {
                SortedPoints.GetAt(index).IsHidingOthers = true;
                return -1;
            }

            return 0;
        }

        //-----------------------------------------------------------------------
        // creation of plot geometries

        protected virtual List<BrushPenGeometry> CreateGeometries()
        {
            List<BrushPenGeometry> list =
                new List<BrushPenGeometry>(PlotPoints.Count);
            foreach (PlotPoint pp in PlotPoints)
            {
                Geometry geo = CreateGeometry(pp);
                Brush fill = GetFill(pp.DataPointIndex);
                if (fill == null)
                    fill = pp.IsHidingOthers ? Brushes.Red : Brushes.Black;
                list.Add(new BrushPenGeometry(fill, GetOutline(pp.DataPointIndex), geo));
            }

            return list;
        }

        protected virtual Geometry CreateGeometry(PlotPoint plotPoint)
        {
            return CreateGeometry(plotPoint.Point);
        }

        protected virtual Geometry CreateGeometry(Point point)
        {
            // The marker is a 3 by 3 square offset by 1. A point at (10,10) gives a rect from
            // (9,9) to (12,12).
            Size sz = new Size(3.0, 3.0);
            Point pt = point - new Vector(1.0, 1.0);
            return new RectangleGeometry(new Rect(pt, sz));
        }

        //-----------------------------------------------------------------------
        // IAnnotationElement implementation

        bool labelHasHandledEvent = false;

        protected void AddLabel(PlotLabel label)
        {
            label.Visibility = Visibility.Visible;
            if (!Children.Contains(label)) Children.Add(label);

            // only need the mouse handlers when selection is needed, saving
            // system resource when they are not needed
            label.MouseMove -= LabelMouseMove;
            label.MouseLeftButtonUp -= LabelMouseLeftButtonUp;
            if (SelectionMode != SelectionMode.None)
            {
                label.MouseMove += LabelMouseMove;
                label.MouseLeftButtonUp += LabelMouseLeftButtonUp;
            }
        }

        protected void ClearAnnotations()
        {
            // Removes every label, forced or not, so forcedLabels is cleared to match.
            Children.Clear();
            forcedLabels.Clear();
        }

        protected PlotLabelArranger arranger;

        public virtual void AddAnnotations(RangeArea availableArea,
            List<ICollisionElement> collisionElements)
        {
            if (!ShowAnnotations || PlotPoints == null || PlotPoints.Count == 0) return;

            arranger = new PlotLabelArranger(availableArea, collisionElements);
            AddAnnotationsCore();

            // propagate selection to label, 2010.3.2
            RedrawSelection();
        }

        protected virtual void AddAnnotationsCore()
        {
            for (int i = 0; i < PlotPoints.Count; i++)
            {
                // collision testing are done with PlotPoints
                if (!T.PlotArea.Contains(PlotPoints[i].Point)) continue;

                // Candidate positions are set before each label is arranged. Points outside
                // PlotArea get no label.
                SetLabelPositions(i);
                AddAnnotation(PlotPoints.GetAt(i).DataPointIndex);
            }
        }

        protected virtual bool AddAnnotation(int dpIndex)
        {
            PlotLabel pl = GetAnnotation(dpIndex);

            if (pl == null) return false;

            // The label joins Children hidden while the arranger positions it. AddLabel makes it
            // visible only once a position is found. When no position is found, it is removed
            // again.
            pl.Visibility = Visibility.Hidden;
            Children.Add(pl);
            if (IsCollisionTesting)
            {
                // every point is added to collisionRectangles
                if (!arranger.GetPosition(pl))
                {
                    Children.Remove(pl);
                    return false;
                }
            }
            else
            {
                // Without collision testing, the first candidate position is always used.
                arranger.SetPosition(pl, arranger.LabelPositions[0]);
            }
            arranger.CheckPosition(pl);
            AddLabel(pl);
            return true;
        }

        public delegate PlotLabel GetAnnotationDelegate(DataSeries sender, int dpIndex);
        public GetAnnotationDelegate GetAnnotationHandler;

        protected Dictionary<int, PlotLabel> storedLabels = new Dictionary<int, PlotLabel>();

        protected virtual PlotLabel GetAnnotation(int dpIndex)
        {
            // A handler takes precedence over the cache and is called every time. Its result is
            // still stored. Anchor, selection state and expansion are refreshed on every call,
            // including for cached labels.
            PlotLabel label = null;
            if (GetAnnotationHandler != null)
            {
                label = GetAnnotationHandler(this, dpIndex);
            }
            else if (storedLabels.ContainsKey(dpIndex))
            {
                label = storedLabels[dpIndex];
            }
            else
            {
                label = GetAnnotationCore(dpIndex);
            }
            if (label != null)
            {
                storedLabels[dpIndex] = label;
                label.DataPointIndex = dpIndex;
                label.Expand();
                label.IsSelected = SelectedDataPoints.Contains(dpIndex);
                label.AnchorPoint = DataToPlot(DataPoints[dpIndex]);
            }
            return label;
        }

        protected virtual PlotLabel GetAnnotationCore(int dpIndex)
        {
            DataPoint dp = DataPoints[dpIndex];
            Point pp = DataToPlot(dp);
            // The default label text is the formatted X value.
            string s = DataPoints.FormatX(dp.X);
            return new TextLabel(s, pp);
        }

        protected List<PlotLabel> forcedLabels = new List<PlotLabel>();

        protected virtual void SetLabelPositions(int ppIndex)
        {
            arranger.SetDefaultPositions(false, false);
        }

        //-----------------------------------------------------------------------
        // data point selection

        #region data point selection

        List<BrushPenGeometry> selectionGeometries = new List<BrushPenGeometry>();
        public void ClearSelection()
        {
            // remove forcedLabels
            int i;
            for (i = 0; i < forcedLabels.Count; i++) Children.Remove(forcedLabels[i]);
            forcedLabels.Clear();

            // remove visible selection on labels
            for (i = 0; i < Children.Count; i++)
            {
                PlotLabel label = Children[i] as PlotLabel;
                if (label != null) label.IsSelected = false;
            }

            // remove selection geometries
            selectionGeometries.Clear();
        }

        public virtual void RedrawSelection()
        {
            ClearSelection(); // remove existing selection display

            // the grayed brush should be different from the normal brush
            Brush selectionBrush = Helpers.SelectionBrush;
            // The shared SelectionBrush is cloned so that setting Opacity does not change the
            // brush used for the inner frame or by other users of it.
            Brush duplicatedBrush = selectionBrush.Clone();
            duplicatedBrush.Opacity = 0.5;

            for (int i = 0; i < SelectedDataPoints.Count; i++)
            {
                int index = SelectedDataPoints[i];
                Point ptData = DataPoints[index].Point;
                if (!NeedToDrawSelection(ptData)) continue;

                // now select the marker
                Geometry geo = CreateGeometry(T.DataToPlot(ptData));
                // An opaque frame 1 unit wide is drawn with a half-transparent frame 2 units wide
                // around the same marker.
                selectionGeometries.Add(GetSelectionGeo(geo, selectionBrush, 1));
                selectionGeometries.Add(GetSelectionGeo(geo, duplicatedBrush, 2));

                // optionally, select the data label
                if (ShowAnnotations) SelectAnnotation(index);
            }

            InvalidateVisual();
        }

        protected virtual bool NeedToDrawSelection(Point ptData)
        {
            return DataArea.Contains(ptData);
        }

        /// <summary>
        /// Xor of the bounds and the bounds inflated by dx leaves a frame dx wide. Bounds (9,9,3,3)
        /// with dx 2 give an outer rect of (7,7,7,7).
        /// </summary>
        protected virtual BrushPenGeometry GetSelectionGeo(Geometry geo,
            Brush brush, int dx)
        {
            // create a slightly bigger rect
            Rect r = geo.Bounds;
            RectangleGeometry rg1 = new RectangleGeometry(r);
            r.X -= dx; r.Width += 2 * dx;
            r.Y -= dx; r.Height += 2 * dx;
            RectangleGeometry rg2 = new RectangleGeometry(r);

            // subtract the original geometry to form a frame geometry
            CombinedGeometry cg = new CombinedGeometry(
                GeometryCombineMode.Xor, rg2, rg1);

            // add to selection geometry collection
            return new BrushPenGeometry(brush, null, cg);
        }

        private void SelectAnnotation(int dpIndex)
        {
            PlotLabel label = GetLabel(dpIndex);
            if (label != null)
            {
                label.IsSelected = true;
                return;
            }

            // create a selected label if dpIndex is selected and its label not
            // actually plotted, in which case we add it to the forcedLabels.
            label = GetAnnotation(dpIndex);
            if (label == null) return;

            label.IsSelected = true;
            label.Collapse();

            bool top = false;
            if (top) arranger.SetPosition(label, LabelPosition.BottomCenter);
            else arranger.SetPosition(label, LabelPosition.TopCenter);
            arranger.CheckPosition(label);

            AddLabel(label);
            forcedLabels.Add(label);
        }

        public PlotLabel GetLabel(int dpIndex)
        {
            for (int i = 0; i < Children.Count; i++)
            {
                PlotLabel label = Children[i] as PlotLabel;
                if (label != null && label.DataPointIndex == dpIndex)
                    return label;
            }

            return null;
        }

        #endregion // data point selection

        //-----------------------------------------------------------------------
        // data point selection

        public SelectionMode SelectionMode
        {
            get;
            set;
        }

        public List<int> SelectedDataPoints
        {
            // this member maintains the selection states of all visible labels
            // and geometries, corresponding to either of the two actions that
            // need it. Users are allowed to modify the members for their own
            // selection mechanism, for example, through defining appropriate
            // selection mode, but an update call to this class will be needed,
            // which can be RedrawSelection in most cases.
            get;
            protected set;
        }

        public event EventHandler SelectionChanged;

        //-----------------------------------------------------------------------
        // data point preselection

        public int PreSelectedDataPoint
        {
            get;
            protected set;
        }

        public event EventHandler PreSelectionChanged;

        private void LabelMouseMove(object sender, MouseEventArgs e)
        {
            PlotLabel label = sender as PlotLabel;
            HandlePreSelection(label.DataPointIndex);
            labelHasHandledEvent = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (SelectionMode == SelectionMode.None) return;

            // A label handler runs before this panel's own handler and sets the flag. The flag is
            // consumed here so the nearest-point search does not override the label's pick.
            if (labelHasHandledEvent) { labelHasHandledEvent = false; return; }

            // convert to plot coordinates
            // so that we can compare the distance with PlotPoints
            int index = GetNearestPlotPoint(e.GetPosition(this));
            // -1 clears the preselection, which matches the initial value set in Initialize.
            int dpIndex = (index < 0) ? -1 : PlotPoints.GetAt(index).DataPointIndex;
            HandlePreSelection(dpIndex);
        }

        protected void HandlePreSelection(int dpIndex)
        {
            // PreSelectionChanged is raised only when the index actually changes.
            if (dpIndex == PreSelectedDataPoint) return;
            PreSelectedDataPoint = dpIndex;
            if (PreSelectionChanged != null)
                PreSelectionChanged(this, new EventArgs());
        }

        private void LabelMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            PlotLabel label = sender as PlotLabel;
            HandleSelection(label.DataPointIndex);
            labelHasHandledEvent = true;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (SelectionMode == SelectionMode.None) return;
            if (labelHasHandledEvent) { labelHasHandledEvent = false; return; }

            // convert to plot coordinates
            // so that we can compare the distance with PlotPoints
            int index = GetNearestPlotPoint(e.GetPosition(this));
            if (index < 0) return;

            int dpIndex = PlotPoints.GetAt(index).DataPointIndex;
            HandleSelection(dpIndex);
        }

        protected bool HandleSelection(int dpIndex)
        {
            bool selectionChanged = false;
            List<int> prevSelected = new List<int>(SelectedDataPoints);

            // it's more responsive to handle the SelectionOption dectection
            // here, which may provide a more responsive UI in the future
            if (SelectionMode == SelectionMode.Multiple && Helpers.IsCtrlDown())
            {
                if (!SelectedDataPoints.Contains(dpIndex))
                    SelectedDataPoints.Add(dpIndex);
                else
                    SelectedDataPoints.Remove(dpIndex);
            }
            else
            {
                SelectedDataPoints.Clear();
                SelectedDataPoints.Add(dpIndex);
            }

            if (SelectionHasChanged(prevSelected))
            {
                selectionChanged = true;
                RedrawSelection();
                if (SelectionChanged != null)
                    SelectionChanged(this, new EventArgs());
            }
            return selectionChanged;
        }

        /// <summary>
        /// The comparison depends on order, so the same indices in a different order count as a
        /// change.
        /// </summary>
        private bool SelectionHasChanged(List<int> prevSelected)
        {
            if (SelectedDataPoints.Count != prevSelected.Count) return true;

            for (int i = 0; i < SelectedDataPoints.Count; i++)
            {
                if (SelectedDataPoints[i] != prevSelected[i])
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Compares squared distances and has no distance limit, so any position maps to some
        /// point. It returns -1 only when PlotPoints is null or empty. A tie keeps the earlier
        /// point. The result indexes PlotPoints, not DataPoints.
        /// </summary>
        public virtual int GetNearestPlotPoint(Point position)
        {
            if (PlotPoints == null) return -1;
            int index = -1;
            double min = double.PositiveInfinity;

            for (int i = 0; i < PlotPoints.Count; i++)
            {
                double dx = position.X - PlotPoints[i].X;
                double dy = position.Y - PlotPoints[i].Y;
                double d = dx * dx + dy * dy;
                if (d < min) { min = d; index = i; }
            }

            return index;
        }

        //-----------------------------------------------------------------------
        // hit testing associated members

        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            HitTestResult hitResult = base.HitTestCore(hitTestParameters);

            // The tolerance test runs only when the normal hit test misses and HitTestTolerance is
            // positive. A fill counts only with a brush and a stroke only with a pen.
            if (hitResult == null && BackgroundGeometries != null && HitTestTolerance > 0)
            {
                Point point = hitTestParameters.HitPoint;
                foreach (BrushPenGeometry bpg in BackgroundGeometries)
                {
                    if (bpg == null || bpg.Geometry == null) continue;
                    if (bpg.Brush != null && bpg.Geometry.FillContains(point, HitTestTolerance, ToleranceType.Absolute))
                        return new PointHitTestResult(this, point);
                    if (bpg.Pen != null && bpg.Geometry.StrokeContains(bpg.Pen, point, HitTestTolerance, ToleranceType.Absolute))
                        return new PointHitTestResult(this, point);
                }
            }

            return hitResult;
        }

        //-----------------------------------------------------------------------
        // ICollisionElement implementation

        // test for intersection of plotting data geometry content against a
        // rectangle of the plot annotation area. May not have collision check
        // for different annotation types.
        public bool IntersectsWith(Rect rect)
        {
            // Labels are tested before marker geometries. An empty rect never collides.
            if (rect.IsEmpty) return false;

            // look for label on plot area first
            foreach (UIElement element in Children)
            {
                PlotLabel label = element as PlotLabel;
                if (label != null && label.IntersectsWith(rect))
                    return true;
            }

            if (BackgroundGeometries == null ||
                BackgroundGeometries.Count < 1)
                return false;

            return IntersectsWithCore(rect);
        }

        // provides a default implementation for DataSeries
        protected virtual bool IntersectsWithCore(Rect rect)
        {
            foreach (BrushPenGeometry bpg in BackgroundGeometries)
            {
                Rect r = bpg.Geometry.Bounds;
                r.Intersect(rect);

                // The overlap must exceed 0.5 in both width and height. A rect that misses
                // entirely becomes Rect.Empty, whose negative-infinite size fails the test. A 3 by
                // 3 marker at (9,9) against a rect starting at X 11.6 overlaps by only 0.4, so it
                // counts as no collision.
                double len = Math.Min(r.Width, r.Height);
                if (len > 0.5) return true;
            }

            return false;
        }

        //-----------------------------------------------------------------------
        // doing things after OnRender

        protected override void OnRender(DrawingContext dc)
        {
            if (T == null) return;
            CheckInvalidItems();

            Rect r = T.PlotArea.Rect;
            if (Background != null)
                dc.DrawGeometry(Background, null,
                    new RectangleGeometry(r));

            // The clip is inflated by the outline thickness so strokes on points at the plot edge
            // are not cut. The background fills the unclipped plot area.
            double dx = GetAdditionalClipSize();
            r.Inflate(dx, dx);
            RectangleGeometry clip = new RectangleGeometry(r);
            dc.PushClip(clip);
            base.OnRender(dc);
            // Selection frames are drawn after base.OnRender, inside the same clip, so they sit on
            // top. Pop must match the PushClip above.
            if (selectionGeometries != null)
            {
                foreach (BrushPenGeometry bpg in selectionGeometries)
                {
                    if (bpg != null)
                    {
                        dc.DrawGeometry(bpg.Brush, bpg.Pen, bpg.Geometry);
                    }
                }
            }
            dc.Pop();
        }

        protected virtual void CheckInvalidItems()
        {
            // A missing PlotPoints also forces the geometries to be rebuilt, since they are
            // derived from it.
            if (PlotPoints == null)
            {
                // plotpoints is not created at the first run
                BackgroundGeometries = null;

                // plot geometry is not created if there are too many DataPoints
                // or if the first hit is made more quickly than the Init call
                // in that case we should not create anything.
                if (DataPoints != null && DataPoints.Count > 0)
                {
                    PlotPoints = CreatePlotPoints();
                }
            }

            if (BackgroundGeometries == null)
            {
                // plot geometry is not created if there are too many DataPoints
                // or there are too few DataPoints
                if (PlotPoints != null && PlotPoints.Count > 0)
                {
                    BackgroundGeometries = CreateGeometries();
                }
            }
        }

        protected virtual double GetAdditionalClipSize()
        {
            return Outline == null ? 0.0 : Outline.Thickness;
        }

        //-----------------------------------------------------------------------
        // individual appearance of DataSeries members

        protected virtual Brush GetFill(int dpIndex)
        {
            BrushPen brushPen;
            // Per-point entries override only their non-null parts. A missing brush or pen falls
            // back to the series value.
            if (IndividualAppearance.TryGetValue(dpIndex, out brushPen))
            {
                if (brushPen.Brush != null) return brushPen.Brush;
            }

            return Fill;
        }

        protected virtual Pen GetOutline(int dpIndex)
        {
            BrushPen brushPen;
            if (IndividualAppearance.TryGetValue(dpIndex, out brushPen))
            {
                if (brushPen.Pen != null) return brushPen.Pen;
            }

            return Outline;
        }
    }
}
