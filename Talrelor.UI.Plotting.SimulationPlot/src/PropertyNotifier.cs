using System.ComponentModel;

namespace Talrelor.UI.Plotting.SimulationPlot
{
    /// <summary>
    /// Base for classes that report property changes to bindings.
    /// </summary>
    public class PropertyNotifier : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
