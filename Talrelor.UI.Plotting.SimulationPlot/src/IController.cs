/*
 * Declares a way to describe one point of a channel as text.
 */
namespace Talrelor.UI.Plotting.SimulationPlot
{
    public interface IController
    {
        string GeneratePointPropertyString(int index, Channel dps);
    }
}
