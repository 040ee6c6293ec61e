using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;

namespace Talrelor.UI.Plotting.SimulationPlot
{
    /// <summary>
    /// The binding source of the PlotView. It turns the model's channels into line series (one
    /// per channel, drawn in the channel's colour) and its fraction collections into coloured
    /// bands (the vessel ranges filled, the collection windows outlined), and gives the hover tool
    /// its text from the PointPropertyCalculator. Every change of the model's lists, or of the
    /// lists themselves, builds the series or the bands anew.
    /// </summary>
    public class SimulationController : PropertyNotifier, IController
    {
        private const int DefaultNumberOfColors = 12;
        private const double FirstHue = 240.0;

        private SimulationModel dataModel;
        private ObservableList<Channel> channels;
        private ObservableList<FractionCollection> fractionCollections;
        private ObservableCollection<LineSeries> dataSeries = new ObservableCollection<LineSeries>();
        private ColoredRangesElement fractionRanges = new ColoredRangesElement();
        private string xAxisLabel;
        private string yAxisLabel;

        public SimulationController()
        {
            HoverToolCalculator = new HoverDataPointTool(this);
            GenerateChannelColors(DefaultNumberOfColors);
        }

        #region Binding sources

        /// <summary>
        /// The hover tool, which asks this controller for the text of the point under the mouse.
        /// </summary>
        public HoverDataPointTool HoverToolCalculator { get; private set; }

        /// <summary>
        /// Replaced by a new element on every change, so that the view sees the change.
        /// </summary>
        public ColoredRangesElement FractionRanges
        {
            get { return fractionRanges; }
            private set { fractionRanges = value; OnPropertyChanged("FractionRanges"); }
        }

        /// <summary>
        /// Replaced by a new collection on every change, so that the view redraws once.
        /// </summary>
        public ObservableCollection<LineSeries> DataSeries
        {
            get { return dataSeries; }
            private set { dataSeries = value; OnPropertyChanged("DataSeries"); }
        }

        public string XAxisLabel
        {
            get { return xAxisLabel; }
            set { xAxisLabel = value; OnPropertyChanged("XAxisLabel"); }
        }

        public string YAxisLabel
        {
            get { return yAxisLabel; }
            set { yAxisLabel = value; OnPropertyChanged("YAxisLabel"); }
        }

        #endregion

        /// <summary>
        /// Supplies the hover text; while it is null the hover shows no text.
        /// </summary>
        public IPointPropertyCalculator PointPropertyCalculator { get; set; }

        /// <summary>
        /// May be null, which empties the plot.
        /// </summary>
        public SimulationModel DataModel
        {
            get { return dataModel; }
            set
            {
                if (dataModel != null) dataModel.PropertyChanged -= DataModelPropertyChanged;
                dataModel = value;
                if (dataModel != null) dataModel.PropertyChanged += DataModelPropertyChanged;
                ObserveChannels();
                ObserveFractionCollections();
            }
        }

        /// <summary>
        /// The palette the channels' colours are taken from; it starts with twelve colours.
        /// </summary>
        public List<Color> ColorList { get; set; }

        /// <summary>
        /// Fills ColorList with the given number of colours, at even steps round the colour
        /// circle, starting with blue.
        /// </summary>
        public void GenerateChannelColors(int colors)
        {
            List<Color> colorList = new List<Color>(colors);
            for (int i = 0; i < colors; i++)
                colorList.Add(FromHue(FirstHue + 360.0 * i / colors));
            ColorList = colorList;
        }

        public string GeneratePointPropertyString(int index, Channel dps)
        {
            if (PointPropertyCalculator == null) return string.Empty;
            return PointPropertyCalculator.GeneratePointPropertyString(index, dps);
        }

        #region Following the model

        private void DataModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Channels")
                ObserveChannels();
            else if (e.PropertyName == "FractionCollectionParameters")
                ObserveFractionCollections();
        }

        private void ObserveChannels()
        {
            if (channels != null) channels.ListChanged -= ChannelsListChanged;
            channels = dataModel == null ? null : dataModel.Channels;
            if (channels != null) channels.ListChanged += ChannelsListChanged;
            RebuildDataSeries();
        }

        private void ObserveFractionCollections()
        {
            if (fractionCollections != null) fractionCollections.ListChanged -= FractionCollectionsListChanged;
            fractionCollections = dataModel == null ? null : dataModel.FractionCollectionParameters;
            if (fractionCollections != null) fractionCollections.ListChanged += FractionCollectionsListChanged;
            RebuildFractionRanges();
        }

        private void ChannelsListChanged(object sender, NotifyListChangedEventArgs e)
        {
            RebuildDataSeries();
        }

        private void FractionCollectionsListChanged(object sender, NotifyListChangedEventArgs e)
        {
            RebuildFractionRanges();
        }

        private void RebuildDataSeries()
        {
            ObservableCollection<LineSeries> series = new ObservableCollection<LineSeries>();
            if (channels != null)
            {
                foreach (Channel channel in channels)
                {
                    if (channel == null) continue;
                    LineSeries line = new LineSeries();
                    line.DataPoints = channel;
                    line.Outline = new Pen(new SolidColorBrush(channel.Color), 1.0);
                    series.Add(line);
                }
            }
            DataSeries = series;
        }

        private void RebuildFractionRanges()
        {
            ColoredRangesElement ranges = new ColoredRangesElement();
            if (fractionCollections != null)
            {
                foreach (FractionCollection fractionCollection in fractionCollections)
                {
                    if (fractionCollection == null) continue;
                    ranges.OutlinedRanges.Add(fractionCollection.CollectionRange);
                    if (fractionCollection.VesselRanges != null)
                        ranges.FilledRanges.AddRange(fractionCollection.VesselRanges);
                }
            }
            FractionRanges = ranges;
        }

        #endregion

        /// <summary>
        /// The fully saturated colour of the given hue (in degrees) at 80 % brightness.
        /// </summary>
        private static Color FromHue(double hue)
        {
            double sector = (hue % 360.0) / 60.0;
            int i = (int)sector;
            double f = sector - i;
            byte max = (byte)(0.8 * 255);
            byte rising = (byte)(max * f);
            byte falling = (byte)(max * (1.0 - f));
            switch (i)
            {
                case 0: return Color.FromRgb(max, rising, 0);
                case 1: return Color.FromRgb(falling, max, 0);
                case 2: return Color.FromRgb(0, max, rising);
                case 3: return Color.FromRgb(0, falling, max);
                case 4: return Color.FromRgb(rising, 0, max);
                default: return Color.FromRgb(max, 0, falling);
            }
        }
    }
}
