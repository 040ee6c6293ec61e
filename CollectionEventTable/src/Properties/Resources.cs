/*
 * Exposes the add-in's localized strings as static properties, each returning the resource string
 * of the same name from one ResourceManager. That manager is created on first access from a fixed
 * base name and this class's assembly, and all later property reads reuse it. Each lookup goes
 * through ResourceManager.GetString, so a name absent from the resources yields null rather than
 * an exception.
 */
using System.Resources;

namespace Talrelor.DALLENOR.Properties
{
    /// <summary>
    /// The add-in's strings, from resources/Resources.resx (embedded as
    /// Talrelor.DALLENOR.Properties.Resources), looked up in the current UI culture.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs. It is then kept for the life of
        /// the process.
        /// </summary>
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resource's name exactly. A mismatch is not
                // caught here; it surfaces at the first GetString, which throws
                // MissingManifestResourceException.
                if (resourceManager == null)
                    resourceManager = new ResourceManager("Talrelor.DALLENOR.Properties.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        /// <summary>
        /// Every property reads its key afresh on each access, with no string cached. A change of
        /// CurrentUICulture between two reads is therefore picked up on the next read.
        /// </summary>
        internal static string CopySlope { get { return ResourceManager.GetString("CopySlope"); } }
        internal static string CopyThreshold { get { return ResourceManager.GetString("CopyThreshold"); } }
        internal static string CopyTime { get { return ResourceManager.GetString("CopyTime"); } }
        internal static string DatabaseLoginFailure { get { return ResourceManager.GetString("DatabaseLoginFailure"); } }
        internal static string EndTimeBeforeStartTime { get { return ResourceManager.GetString("EndTimeBeforeStartTime"); } }
        internal static string FillFromChromatogram { get { return ResourceManager.GetString("FillFromChromatogram"); } }
        internal static string MaxNumPeaksExceeded { get { return ResourceManager.GetString("MaxNumPeaksExceeded"); } }
        internal static string Min { get { return ResourceManager.GetString("Min"); } }
        internal static string MinimumVesselsRequiredOutOfRange { get { return ResourceManager.GetString("MinimumVesselsRequiredOutOfRange"); } }
        internal static string NonNegativeNumberRequired { get { return ResourceManager.GetString("NonNegativeNumberRequired"); } }
        internal static string NumberRequired { get { return ResourceManager.GetString("NumberRequired"); } }
        internal static string OnlyXChannelsMayBeSelectedAtOnce { get { return ResourceManager.GetString("OnlyXChannelsMayBeSelectedAtOnce"); } }
        internal static string ReadingChannelDataFromProject { get { return ResourceManager.GetString("ReadingChannelDataFromProject"); } }
        internal static string ReadingChannelsFromProject { get { return ResourceManager.GetString("ReadingChannelsFromProject"); } }
        internal static string ReadingPeaksFromProject { get { return ResourceManager.GetString("ReadingPeaksFromProject"); } }
        internal static string ReadingResultsFromProject { get { return ResourceManager.GetString("ReadingResultsFromProject"); } }
        internal static string Simulation { get { return ResourceManager.GetString("Simulation"); } }
        internal static string Slope { get { return ResourceManager.GetString("Slope"); } }
        internal static string Threshold { get { return ResourceManager.GetString("Threshold"); } }
        internal static string Ul { get { return ResourceManager.GetString("Ul"); } }
    }
}
