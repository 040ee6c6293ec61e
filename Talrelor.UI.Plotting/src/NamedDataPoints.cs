namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Represents a generic list of data points for 2D plotting, storing also the element name for each point,
    /// which may be useful for example, for tooltips.
    /// The elements are sorted and may not contain duplicate X values.
    /// </summary>
    public class NamedDataPoints : DataPoints
    {
        /// <summary>
        /// Calculates the statistics of this instance (min, max, range). Call this method
        /// after adding new values.
        /// </summary>
        public override void GetStatistics()
        {
            // Names carry the meaning, so X is overwritten with the position, making X values 0,
            // 1, 2 and so on, sorted and without duplicates.
            for (int i = 0; i < Count; i++) this[i].X = i; //ensure X values are indexes
            base.GetStatistics();
        }

        /// <summary>
        /// Also update the X value (index).
        /// </summary>
        /// <param name="index"></param>
        protected override void UpdateStatistics(int index)
        {
            // Any single change can shift indices, so the whole set is renumbered instead of
            // updating one point.
            GetStatistics();
        }

        /// <summary>
        /// Formats the value to a string representation by returning the element name
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The name of the element at the index determined by the value.</returns>
        public override string FormatX(double value)
        {
            // Rounding maps a cursor X such as 2.4 to index 2, so nearby positions show the
            // nearest name.
            int index = MathUtils.Round(value);
            if (MathUtils.IsValidIndex(index, Count))
            {
                var namedPoint = this[index] as NamedDataPoint;
                if (namedPoint != null) return namedPoint.Name;
            }
            // Out of range indices and points without a name both show a dash.
            return "-";
        }
    }
}
