namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// The IR wavenumber axis, drawn compressed above 2000 cm-1.
    /// </summary>
    public static class IRTransform
    {
        /// <summary>
        /// Scale of the part above 2000 cm-1 relative to the part below it: one unit above 2000
        /// takes half the length of one unit below.
        /// </summary>
        public const double CF = 0.5;
    }
}
