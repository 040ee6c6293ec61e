namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// A tickmark of an axis: its data value and whether it is a major (labelled) one.
    /// </summary>
    public struct Tickmark
    {
        public double Value { get; set; }

        public bool IsMajor { get; set; }
    }
}
