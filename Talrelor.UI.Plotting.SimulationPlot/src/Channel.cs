using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Talrelor.UI.Plotting.SimulationPlot
{
    /// <summary>
    /// One chromatogram channel as a series of data points (x[i], y[i]), in the order of XValues,
    /// drawn in Color.
    /// </summary>
    public class Channel : DataPoints
    {
        /// <summary>
        /// Pairs beyond the shorter of x and y are left out.
        /// </summary>
        public Channel(string name, string description, string unit, double[] x, double[] y, Color color)
        {
            Name = name;
            Description = description;
            Unit = unit;
            XValues = x;
            Color = color;

            int count = Math.Min(x.Length, y.Length);
            List<DataPoint> points = new List<DataPoint>(count);
            for (int i = 0; i < count; i++)
                points.Add(new DataPoint(x[i], y[i]));
            AddRange(points);
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public string Unit { get; private set; }

        public double[] XValues { get; private set; }

        /// <summary>
        /// A change is drawn when the model's channel list next reports a change.
        /// </summary>
        public Color Color { get; set; }
    }
}
