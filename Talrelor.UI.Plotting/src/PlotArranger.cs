/*
 * Holds a list of plots, a list of selected plots, and a window of visible plots given by a count
 * and the index of its top-left plot. Only the two window numbers report changes through
 * PropertyChanged; changing either list raises nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Keeps a set of plots, the selected ones and the window of visible ones (from
    /// TopLeftPlotIndex on), and reports changes of that window.
    /// </summary>
    public class PlotArranger : DispatcherObject, INotifyPropertyChanged
    {
        private int numberOfVisiblePlots;
        private int topLeftPlotIndex;

        public PlotArranger()
        {
            Plots = new List<Plot>();
            SelectedPlots = new List<Plot>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IList<Plot> Plots { get; private set; }

        public IList<Plot> SelectedPlots { get; private set; }

        public int NumberOfVisiblePlots
        {
            get { return numberOfVisiblePlots; }
            // Raises PropertyChanged on every set, even when the value is unchanged, and stores
            // the value without checking it against Plots.Count.
            set { numberOfVisiblePlots = value; OnPropertyChanged("NumberOfVisiblePlots"); }
        }

        public int TopLeftPlotIndex
        {
            get { return topLeftPlotIndex; }
            set { topLeftPlotIndex = value; OnPropertyChanged("TopLeftPlotIndex"); }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // The event is null while nobody has subscribed, so invoking it without this check
            // would throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
