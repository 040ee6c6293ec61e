using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// A 2D plot: the plot area with an X axis below and a Y axis to the left, the data series
    /// drawn through the transform T, the background elements under them and the tools on the
    /// OverlayPanel above them. DataRangeX/DataRangeY are the visible data ranges; Redraw lays
    /// everything out again for them.
    /// </summary>
    public class Plot : FrameworkElement
    {
        /// <summary>
        /// Gap in pixels kept between the axes' labels and the edges of the plot.
        /// </summary>
        private const double EdgeGap = 5.0;

        private readonly VisualCollection visuals;
        private Border plotHeader;

        public Plot()
        {
            visuals = new VisualCollection(this);
            T = new PlotTransform();
            XAxis = new XAxis();
            YAxis = new YAxis();
            OverlayPanel = new Grid();
            DataSeries = new ObservableCollection<DataSeries>();
            DataSeries.CollectionChanged += DataSeriesCollectionChanged;
            BackgroundElements = new ObservableCollection<IBackgroundElement>();
            BackgroundElements.CollectionChanged += delegate { InvalidateVisual(); };
            HighlightedXRanges = new List<HighlightedRange>();
            HighlightedYRanges = new List<HighlightedRange>();
            DataRangeX = new DoubleRange(0.0, 1.0);
            DataRangeY = new DoubleRange(0.0, 1.0);
            ClipToBounds = true;
            ResetVisuals();
        }

        #region Properties

        public PlotTransform T { get; private set; }

        /// <summary>
        /// The plot area in pixels, Top above Bottom.
        /// </summary>
        public RangeArea PlotArea { get; private set; }

        /// <summary>
        /// The visible data ranges. Setting it sorts both ranges ascending; call Redraw to show it.
        /// </summary>
        public RangeArea DataArea
        {
            get { return new RangeArea(DataRangeX, DataRangeY); }
            set
            {
                DataRangeX = new DoubleRange(value.RangeX.Min, value.RangeX.Max);
                DataRangeY = new DoubleRange(value.RangeY.Min, value.RangeY.Max);
            }
        }

        public DoubleRange DataRangeX { get; set; }

        public DoubleRange DataRangeY { get; set; }

        public Size PlotSize
        {
            get { return RenderSize; }
        }

        public XAxis XAxis { get; private set; }

        public YAxis YAxis { get; private set; }

        public Brush GridlineBrush { get; set; }

        public double GridlineThickness { get; set; }

        public Brush BorderBrush { get; set; }

        public double BorderThickness { get; set; }

        /// <summary>
        /// An optional header shown across the top, above the plot area.
        /// </summary>
        public Border PlotHeader
        {
            get { return plotHeader; }
            set
            {
                plotHeader = value;
                ResetVisuals();
            }
        }

        /// <summary>
        /// Hosts the tools; it covers the whole plot above everything else.
        /// </summary>
        public Panel OverlayPanel { get; private set; }

        public ObservableCollection<DataSeries> DataSeries { get; private set; }

        /// <summary>
        /// Drawn in order under the data series; null entries are skipped.
        /// </summary>
        public ObservableCollection<IBackgroundElement> BackgroundElements { get; private set; }

        public List<HighlightedRange> HighlightedXRanges { get; private set; }

        public List<HighlightedRange> HighlightedYRanges { get; private set; }

        #endregion

        #region Scaling

        /// <summary>
        /// Fits the X range to all data, then the Y range to the data within it.
        /// </summary>
        public void Autoscale()
        {
            DataRangeX = AutoscaleX(null);
            DataRangeY = AutoscaleY(null);
        }

        /// <summary>
        /// The X range of the given series (null: all series of the plot), widened by 1 on each
        /// side if it has no width; the current DataRangeX when there is no data.
        /// </summary>
        public DoubleRange AutoscaleX(IEnumerable<DataSeries> series)
        {
            DoubleRange result = DoubleRange.Empty;
            foreach (DataSeries s in series ?? DataSeries)
                result = Union(result, s.GetXRange());
            return Widen(result, DataRangeX);
        }

        /// <summary>
        /// The Y range of the given series (null: all series of the plot) within the current
        /// DataRangeX, widened by 1 on each side if it has no width; the current DataRangeY when
        /// there is no data.
        /// </summary>
        public DoubleRange AutoscaleY(IEnumerable<DataSeries> series)
        {
            DoubleRange result = DoubleRange.Empty;
            foreach (DataSeries s in series ?? DataSeries)
                result = Union(result, s.GetYRange(DataRangeX));
            return Widen(result, DataRangeY);
        }

        private static DoubleRange Union(DoubleRange a, DoubleRange b)
        {
            if (b.IsEmpty) return a;
            if (a.IsEmpty) return new DoubleRange(b.Min, b.Max);
            return new DoubleRange(Math.Min(a.Min, b.Min), Math.Max(a.Max, b.Max));
        }

        private static DoubleRange Widen(DoubleRange range, DoubleRange fallback)
        {
            if (range.IsEmpty) return fallback;
            if (range.AbsWidth == 0.0) return new DoubleRange(range.From - 1.0, range.To + 1.0);
            return range;
        }

        public bool IsValidDataArea(RangeArea area)
        {
            return IsValidDataRange(area.RangeX) && IsValidDataRange(area.RangeY);
        }

        /// <summary>
        /// A range is valid when both bounds are finite numbers and it is wider than the rounding
        /// noise of its values.
        /// </summary>
        public bool IsValidDataRange(DoubleRange range)
        {
            if (!MathUtils.IsValidNumber(range.From) || !MathUtils.IsValidNumber(range.To)) return false;
            return !MathUtils.AreClose(range.From, range.To);
        }

        public string FormatX(double value)
        {
            return Helpers.Format(value);
        }

        public string FormatY(double value)
        {
            return Helpers.Format(value);
        }

        #endregion

        #region Layout and drawing

        /// <summary>
        /// Lays out the plot area, the axes and the series for the current size and data ranges,
        /// and repaints. Does nothing before the plot has a size.
        /// </summary>
        public void Redraw()
        {
            Size size = PlotSize;
            if (size.Width <= 0 || size.Height <= 0) return;

            double headerHeight = 0.0;
            if (PlotHeader != null)
            {
                PlotHeader.Measure(new Size(size.Width, size.Height));
                headerHeight = PlotHeader.DesiredSize.Height;
            }

            // The axes' size depends on the plot area they are drawn for, so the area is laid out
            // once with plain margins and once more with the room the axes then took.
            Thickness margin = new Thickness(EdgeGap, EdgeGap + headerHeight, EdgeGap, EdgeGap);
            for (int pass = 0; pass < 2; pass++)
            {
                double right = Math.Max(margin.Left + 1.0, size.Width - margin.Right);
                double bottom = Math.Max(margin.Top + 1.0, size.Height - margin.Bottom);
                PlotArea = new RangeArea(margin.Left, margin.Top, right, bottom);
                T.Init(DataArea, PlotArea);

                Rect bounds = Rect.Union(XAxis.Init(T, new Thickness()), YAxis.Init(T, new Thickness()));
                if (pass == 0)
                {
                    margin.Left += Math.Max(0.0, PlotArea.Left - bounds.Left);
                    margin.Top += Math.Max(0.0, PlotArea.Top - bounds.Top);
                    margin.Right += Math.Max(0.0, bounds.Right - PlotArea.Right);
                    margin.Bottom += Math.Max(0.0, bounds.Bottom - PlotArea.Bottom);
                }
            }

            List<ICollisionElement> collisionElements = new List<ICollisionElement>(DataSeries);
            foreach (DataSeries series in DataSeries)
                series.Init(size, T);
            foreach (DataSeries series in DataSeries)
                series.AddAnnotations(PlotArea, collisionElements);

            foreach (UIElement tool in OverlayPanel.Children)
                tool.InvalidateVisual();
            InvalidateArrange();
            InvalidateVisual();
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            Redraw();
        }

        /// <summary>
        /// A transparent fill makes the whole plot take the mouse; the background elements follow.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));
            foreach (IBackgroundElement element in BackgroundElements)
            {
                if (element != null) element.Draw(dc, this);
            }
        }

        protected override int VisualChildrenCount
        {
            get { return visuals.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in visuals)
                child.Measure(availableSize);
            return new Size();
        }

        /// <summary>
        /// Every child covers the whole plot, except the header, which takes its height at the top.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in visuals)
            {
                if (child == PlotHeader)
                    child.Arrange(new Rect(0, 0, finalSize.Width, child.DesiredSize.Height));
                else
                    child.Arrange(new Rect(finalSize));
            }
            return finalSize;
        }

        private void DataSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ResetVisuals();
        }

        /// <summary>
        /// Children from bottom to top: axes, data series, header, tools.
        /// </summary>
        private void ResetVisuals()
        {
            visuals.Clear();
            visuals.Add(XAxis);
            visuals.Add(YAxis);
            foreach (DataSeries series in DataSeries)
                visuals.Add(series);
            if (PlotHeader != null)
                visuals.Add(PlotHeader);
            visuals.Add(OverlayPanel);
            InvalidateMeasure();
        }

        #endregion
    }
}
