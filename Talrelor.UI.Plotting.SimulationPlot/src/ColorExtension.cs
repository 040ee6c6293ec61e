/*
 * Lets WPF colors be read as hue, saturation and brightness by copying their channels into a
 * System.Drawing.Color and calling its matching method.
 */
namespace Talrelor.UI.Plotting.SimulationPlot
{
    public static class ColorExtension
    {
        public static float GetHue(this System.Windows.Media.Color c)
        {
            // Hue comes back in degrees from 0 to 360; saturation and brightness range from 0 to
            // 1.
            return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B).GetHue();
        }

        public static float GetBrightness(this System.Windows.Media.Color c)
        {
            return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B).GetBrightness();
        }

        public static float GetSaturation(this System.Windows.Media.Color c)
        {
            return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B).GetSaturation();
        }
    }
}
