namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Represents a data point that also stores its name.
    /// </summary>
    public class NamedDataPoint : DataPoint
    {
        public NamedDataPoint() { }

        public NamedDataPoint(string name, double y)
        {
            Name = name;
            Y = y;
        }

        /// <summary>
        /// Name is the text that NamedDataPoints.FormatX returns for this point.
        /// </summary>
        public string Name;
    }
}
