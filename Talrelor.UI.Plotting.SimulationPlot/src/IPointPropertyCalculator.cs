/*
 * Turns the point at an index of a channel into display text.
 */
namespace Talrelor.UI.Plotting.SimulationPlot
{
    public interface IPointPropertyCalculator
    {
        string GeneratePointPropertyString(int index,Channel channel);
    }
}
