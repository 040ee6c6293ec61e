/*
 * Holds the simulation's fraction collections and channels as two observable lists, starting
 * empty. The second constructor adds the given items to those fresh lists. The setters swap in a
 * whole new list and raise a change notification named after the property; edits to items inside a
 * list do not raise that notification through this class.
 */
using System.Collections.Generic;

namespace Talrelor.UI.Plotting.SimulationPlot
{
    public class SimulationModel : PropertyNotifier
    {
        ObservableList<FractionCollection> fractionCollectionParameters = new ObservableList<FractionCollection>();
        ObservableList<Channel> channels = new ObservableList<Channel>();

        public SimulationModel() { }

        public SimulationModel(IEnumerable<FractionCollection> fractionCollectionParameters, IEnumerable<Channel> channels) : this()
        {
            this.fractionCollectionParameters.AddRange(fractionCollectionParameters);
            this.channels.AddRange(channels);
        }
        
        public ObservableList<FractionCollection> FractionCollectionParameters
        {
            get { return this.fractionCollectionParameters; }
            set { this.fractionCollectionParameters = value; OnPropertyChanged("FractionCollectionParameters"); }
        }

        public ObservableList<Channel> Channels
        {
            get { return this.channels; }
            set { this.channels = value; OnPropertyChanged("Channels"); }
        }

    }
}
