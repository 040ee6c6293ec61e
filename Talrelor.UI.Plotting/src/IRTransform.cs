namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// The IR wavenumber axis, drawn compressed above 2000 cm-1.
    /// </summary>
    public static class IRTransform
    {
        /// <summary>
        /// Scale of the part below 2000 cm-1 relative to the part above it: one unit below 2000
        /// takes twice the length of one unit above.
        /// </summary>
        public const double CF = 2.0;
    }
}
