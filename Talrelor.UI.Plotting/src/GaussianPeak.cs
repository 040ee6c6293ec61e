/*
 * Evaluates a Gaussian curve peaking at height at x0, with width as the standard deviation; at x0
 * ± width the intensity is height·e^-0.5, about 0.61·height.
 */
using System;

namespace Talrelor.UI.Plotting
{
    public class GaussianPeak
    {
        public double x0, height, width;

        public GaussianPeak(double x0, double height, double width) {
            this.x0 = x0; this.height = height; this.width = width;
        }

        public double GetIntensity(double x) {
            double dev = (x - x0);
            return height * Math.Exp(-dev * dev / (2*width*width));
        }
    }
}
