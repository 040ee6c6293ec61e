/*
 * Mutable holder of a name plus start and end times, zeroed by default.
 */
namespace Talrelor.DALLENOR
{
    public class FillFromChromatogramPeak
    {
        public float startTime = 0f;
        public float endTime = 0f;
        public string name = "";

        public FillFromChromatogramPeak()
        {
        }
    }
}
