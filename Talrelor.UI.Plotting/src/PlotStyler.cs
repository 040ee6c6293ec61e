/*
 * Applies selection-dependent border and header colors to the plots of a PlotArranger. It listens
 * for the arranger's property changes and coalesces them into one deferred UpdatePlots call on the
 * arranger's dispatcher. UpdatePlots visits only the visible plots, choosing stroke and fill from
 * whether each plot is selected and focused. GetNextBrush also hands out a cycling default color
 * based on how many plots exist.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    public class PlotStyler
    {
        private bool updateInProgress = false;

        /// <summary>
        /// Shared with the arranger; the constructor subscribes to its PropertyChanged, and nothing
        /// here removes that handler.
        /// </summary>
        private PlotArranger PlotArranger;

        public PlotStyler(PlotArranger plotArranger) {
            this.PlotArranger = plotArranger;
            plotArranger.PropertyChanged += PlotArrangerPropertyChanged;
            
            SelectedStroke = new SolidColorBrush(Color("D9B21C"));
            SelectedNoFocusStroke = new SolidColorBrush(Color("F7F0D2"));
            NotSelectedStroke = new SolidColorBrush(Color("CDE4EB"));

            // The 90-degree angle makes each gradient run vertically, from the first color at the
            // top to the second at the bottom.
            SelectedFill = new LinearGradientBrush(Color("FFFFAA"), Color("FFDB87"), 90);
            SelectedNoFocusFill = new LinearGradientBrush(Color("FFFAEE"), Color("FFEAB5"), 90);
            NotSelectedFill = new LinearGradientBrush(Color("F5F5F5"), Color("C9DCE0"), 90);

            FillHeader = true;
            ShowBorder = true;
            BorderThickness = 1;
        }

        #region Properties

        private bool fFillHeader;
        public bool FillHeader {
            get { return fFillHeader; }
            set { fFillHeader = value; }
        }

        private bool fShowBorder;
        public bool ShowBorder {
            get { return fShowBorder; }
            set { fShowBorder = value; }
        }

        private double fBorderThickness;
        public double BorderThickness {
            get { return fBorderThickness; }
            set { fBorderThickness = value; }
        }

        private Brush fSelectedStroke;
        public Brush SelectedStroke {
            get { return fSelectedStroke; }
            set { fSelectedStroke = value; }
        }

        private Brush fSelectedNoFocusStroke;
        public Brush SelectedNoFocusStroke {
            get { return fSelectedNoFocusStroke; }
            set { fSelectedNoFocusStroke = value; }
        }

        private Brush fNotSelectedStroke;
        public Brush NotSelectedStroke {
            get { return fNotSelectedStroke; }
            set { fNotSelectedStroke = value; }
        }

        private Brush fSelectedFill;
        public Brush SelectedFill {
            get { return fSelectedFill; }
            set { fSelectedFill = value; }
        }

        private Brush fSelectedNoFocusFill;
        public Brush SelectedNoFocusFill {
            get { return fSelectedNoFocusFill; }
            set { fSelectedNoFocusFill = value; }
        }

        private Brush fNotSelectedFill;
        public Brush NotSelectedFill {
            get { return fNotSelectedFill; }
            set { fNotSelectedFill = value; }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Selected and focused gives SelectedStroke, selected without focus gives
        /// SelectedNoFocusStroke, and not selected gives NotSelectedStroke whatever the focus;
        /// GetFill picks the same way.
        /// </summary>
        public Brush GetStroke(bool isSelected, bool isFocused) {
            return isSelected ? (isFocused ? SelectedStroke : SelectedNoFocusStroke) : NotSelectedStroke;
        }

        public Brush GetFill(bool isSelected, bool isFocused) {
            return isSelected ? (isFocused ? SelectedFill : SelectedNoFocusFill) : NotSelectedFill;
        }

        /// <summary>
        /// Cycles through four brushes by plot count modulo 4, so with 5 plots the result is Green,
        /// and with 8 it is Red again.
        /// </summary>
        public Brush GetNextBrush() {
            switch (PlotArranger.Plots.Count % 4) {
                case 0:
                    return Brushes.Red;
                case 1:
                    return Brushes.Green;
                case 2:
                    return Brushes.Blue;
                default:
                    return Brushes.Black;
            }
        }

        /// <summary>
        /// Prefixes a full alpha channel, so "D9B21C" parses as "#FFD9B21C" and the color is fully
        /// opaque; an unparsable string makes the converter throw.
        /// </summary>
        public static Color Color(string rgb) {
            return (Color)ColorConverter.ConvertFromString("#FF" + rgb);
        }

        #endregion

        #region Dependencies for updating Plots

        /// <summary>
        /// The two named property names return without updating; any other property change
        /// schedules a plot update.
        /// </summary>
        private void PlotArrangerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case "something": return;
                case "something else": return;
                default: {
                    DelayedUpdatePlots(); break;
                }
            }
        }

        #endregion

        #region Updating of the Plots

        /// <summary>
        /// updateInProgress makes any number of changes before the dispatcher runs produce one
        /// update, queued at Background priority so it runs after higher-priority dispatcher work.
        /// </summary>
        private void DelayedUpdatePlots() {
            if (updateInProgress) return;
            updateInProgress = true;
            PlotArranger.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new System.Windows.Threading.DispatcherOperationCallback(delegate(object parameter)
            {
                // The flag is cleared before updating, so a property change raised during
                // UpdatePlots schedules another pass instead of being dropped.
                updateInProgress = false;
                UpdatePlots();
                return null;
            }), null);
        }

        /// <summary>
        /// Walks NumberOfVisiblePlots plots starting at TopLeftPlotIndex; with ShowBorder off the
        /// thickness becomes 0, and with FillHeader off the header background is set to null.
        /// </summary>
        public virtual void UpdatePlots() {
            for (int i=0; i<PlotArranger.NumberOfVisiblePlots; ++i) {
                int index = PlotArranger.TopLeftPlotIndex + i;
                var plot = PlotArranger.Plots[index];
                bool isSelected = PlotArranger.SelectedPlots.Contains(plot);
                plot.BorderThickness = ShowBorder ? BorderThickness : 0;
                plot.BorderBrush = GetStroke(isSelected, plot.IsFocused);
                if (plot.PlotHeader != null) {
                    plot.PlotHeader.Background = FillHeader ? GetFill(isSelected, plot.IsFocused) : null;
                }
            }
        }

        #endregion
    }
}
