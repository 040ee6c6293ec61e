/*
 * Wraps the plot control declared in XAML and feeds it through five dependency properties, each
 * with a change callback that pushes the new value into the plot. When the hover tool is replaced,
 * the old tool is detached and the new one attached. The range element replaces the plot's
 * background elements, and the labels set the axis descriptions. For line series the view also
 * listens to the collection itself, so both replacing it and adding or removing items rebuild the
 * plot's series, then autoscale and redraw. The constructor sets up zooming, Ctrl plus
 * right-button panning and wheel zooming.
 */
using Talrelor.UI.Plotting;

namespace Talrelor.UI.Plotting.SimulationPlot
{
    /// <summary>
    /// Interaction logic for PlotView.xaml
    /// </summary>
    public partial class PlotView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Defaults to null, so the first assignment only attaches a tool and setting null only
        /// detaches the current one.
        /// </summary>
        public static readonly System.Windows.DependencyProperty HoverToolProperty = System.Windows.DependencyProperty.Register("HoverTool", typeof(PlotTool), typeof(PlotView),
            new System.Windows.UIPropertyMetadata(new System.Windows.PropertyChangedCallback(OnHoverToolChanged)));

        public static readonly System.Windows.DependencyProperty RangeElementProperty = System.Windows.DependencyProperty.Register("RangeElement", typeof(ColoredRangesElement), typeof(PlotView),
            new System.Windows.UIPropertyMetadata(new System.Windows.PropertyChangedCallback(OnRangesChanged)));

        /// <summary>
        /// Only the collection instance is held here; changes inside it arrive through
        /// lineSeriesChangedHandler.
        /// </summary>
        public static readonly System.Windows.DependencyProperty LineSeriesProperty = System.Windows.DependencyProperty.Register("LineSeries", typeof(System.Collections.ObjectModel.ObservableCollection<LineSeries>), typeof(PlotView),
            new System.Windows.UIPropertyMetadata(new System.Windows.PropertyChangedCallback(OnLineSeriesChanged)));

        /// <summary>
        /// Both labels default to an empty string and share OnLabelChanged, which routes by the
        /// property that changed.
        /// </summary>
        public static readonly System.Windows.DependencyProperty XAxisLabelProperty = System.Windows.DependencyProperty.Register("XAxisLabel", typeof(string), typeof(PlotView),
            new System.Windows.UIPropertyMetadata("", new System.Windows.PropertyChangedCallback(OnLabelChanged)));

        public static readonly System.Windows.DependencyProperty YAxisLabelProperty = System.Windows.DependencyProperty.Register("YAxisLabel", typeof(string), typeof(PlotView),
            new System.Windows.UIPropertyMetadata("", new System.Windows.PropertyChangedCallback(OnLabelChanged)));

        /// <summary>
        /// Kept in a field so the handler added to a new collection is the same one removed when
        /// that collection is replaced.
        /// </summary>
        System.Collections.Specialized.NotifyCollectionChangedEventHandler lineSeriesChangedHandler;

        public PlotView()
        {
            // Must run first because it creates plot, which the tools below and every callback
            // use.
            this.InitializeComponent();
            this.lineSeriesChangedHandler = new System.Collections.Specialized.NotifyCollectionChangedEventHandler(lineSeries_CollectionChanged);
            ZoomTool zoomTool = new ZoomTool(this.plot);
            zoomTool.MainButton = System.Windows.Input.MouseButton.Left;
            Talrelor.UI.Plotting.PanningTool panningTool = new PanningTool(this.plot);
            panningTool.MainButton = System.Windows.Input.MouseButton.Right;
            panningTool.NeedsCtrlDown = true;
            Talrelor.UI.Plotting.WheelZoomingTool wheelZoomingTool = new WheelZoomingTool(this.plot);
        }

        /// <summary>
        /// Ignores what e says changed and rebuilds from the whole collection.
        /// </summary>
        private void lineSeries_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RefreshPlotLineSeries();
        }

        #region Member Properties

        public PlotTool HoverTool
        {
            get { return (PlotTool)this.GetValue(HoverToolProperty); }
            set { this.SetValue(HoverToolProperty, value); }
        }

        public ColoredRangesElement RangeElement
        {
            get { return (ColoredRangesElement)this.GetValue(RangeElementProperty); }
            set { this.SetValue(RangeElementProperty, value); }
        }

        public System.Collections.ObjectModel.ObservableCollection<LineSeries> LineSeries
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<LineSeries>)this.GetValue(LineSeriesProperty); } 
            set { this.SetValue(LineSeriesProperty, value); }
        }

        public string XAxisLabel
        {
            get { return (string)this.GetValue(XAxisLabelProperty); }
            set { this.SetValue(XAxisLabelProperty, value); }
        }


        public string YAxisLabel
        {
            get { return (string)this.GetValue(YAxisLabelProperty); }
            set { this.SetValue(YAxisLabelProperty, value); }
        }

        #endregion Member Properties

        #region Static Callbacks

        private static void OnHoverToolChanged(System.Windows.DependencyObject o, System.Windows.DependencyPropertyChangedEventArgs args)
        {
            // The cast gives the PlotView whose property changed, and the hover tool is attached
            // to that view's plot.
            PlotView view = o as PlotView;
            PlotTool oldTool = args.OldValue as PlotTool;
            if (oldTool != null)
            {
                oldTool.DetachFromPlot();
            }

            PlotTool newTool = args.NewValue as PlotTool;
            if (newTool != null)
            {
                newTool.AttachToPlot(view.plot);
            }
        }

        private static void OnLineSeriesChanged(System.Windows.DependencyObject o, System.Windows.DependencyPropertyChangedEventArgs args)
        {
            PlotView view = o as PlotView;
            view.OnLineSeriesChanged(args.OldValue as System.Collections.ObjectModel.ObservableCollection<LineSeries>, args.NewValue as System.Collections.ObjectModel.ObservableCollection<LineSeries>);          
        }

        private void OnLineSeriesChanged(System.Collections.ObjectModel.ObservableCollection<LineSeries> oldLineSeries, System.Collections.ObjectModel.ObservableCollection<LineSeries> newLineSeries)
        {
            // Unsubscribing the old collection stops edits to a collection that is no longer shown
            // from rebuilding this plot.
            if (oldLineSeries != null)
            {
                oldLineSeries.CollectionChanged -= this.lineSeriesChangedHandler;
            }

            if (newLineSeries != null)
            {
                newLineSeries.CollectionChanged += this.lineSeriesChangedHandler;
            }

            // Runs even when both collections are null, which leaves the plot empty.
            RefreshPlotLineSeries();
        }

        /// <summary>
        /// Rebuilds plot.DataSeries from scratch; for example, adding one series to a collection of
        /// three clears the plot and re-adds all four, and Autoscale and Redraw run after every
        /// rebuild.
        /// </summary>
        private void RefreshPlotLineSeries()
        {
            this.plot.DataSeries.Clear();

            // If LineSeries is null, the plot is left empty; setting the property to null reaches here
            // through OnLineSeriesChanged.
            if (this.LineSeries != null)
            {
                foreach (LineSeries line in this.LineSeries)
                {
                    this.plot.DataSeries.Add(line);
                }
            }

            this.plot.Autoscale();
            this.plot.Redraw();
        }

        private static void OnLabelChanged(System.Windows.DependencyObject o, System.Windows.DependencyPropertyChangedEventArgs args)
        {
            PlotView view = o as PlotView;
            
            // Both labels share this callback, so args.Property picks the axis; a null label is
            // passed on as null.
            if (args.Property == PlotView.XAxisLabelProperty)
            {
                view.OnXAxisLabelChanged(args.NewValue as string);
            }

            if (args.Property == PlotView.YAxisLabelProperty)
            {
                view.OnYAxisLabelChanged(args.NewValue as string);
            }
        }

        private void OnXAxisLabelChanged(string label)
        {
            this.plot.XAxis.Description = label;
        }

        private void OnYAxisLabelChanged(string label)
        {
            this.plot.YAxis.Description = label;
        }

        /// <summary>
        /// Clears every background element, not just the previous range element, so the new value
        /// becomes the plot's only background element.
        /// </summary>
        private static void OnRangesChanged(System.Windows.DependencyObject o, System.Windows.DependencyPropertyChangedEventArgs args)
        {
            PlotView view = o as PlotView;

            //remove the old list
            view.plot.BackgroundElements.Clear();

            //add in the new range element
            view.plot.BackgroundElements.Add(args.NewValue as ColoredRangesElement);
        }

        #endregion Static Callbacks

    }
}
