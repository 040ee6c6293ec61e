namespace Talrelor.UI.Plotting.SimulationPlot
{
    /// <summary>
    /// One collection window: its time range with the colour of its outline, and the ranges of
    /// the fractions (vessels) collected in it, each with its fill colour. VesselRanges is null
    /// when the window holds no fractions.
    /// </summary>
    public class FractionCollection
    {
        public DoubleRangeWithColor CollectionRange { get; set; }

        public ObservableList<DoubleRangeWithColor> VesselRanges { get; set; }
    }
}
