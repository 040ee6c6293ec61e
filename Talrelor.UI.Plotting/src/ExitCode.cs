namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// How a plot tool ended: Normal on mouse-up, Aborted when the result is unusable, Alternate
    /// for the tool's second action (a double click), Cancelled when the pointer left.
    /// </summary>
    public enum ExitCode
    {
        Normal,
        Aborted,
        Alternate,
        Cancelled
    }
}
