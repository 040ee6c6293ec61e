/*
 * Plain mutable record holding a time, a threshold and a slope, each trigger flag paired with a
 * changed flag; all fields start at zero or false.
 */
namespace Talrelor.DALLENOR
{
	public class CollectionDataPoint
	{
		#region Fields
		public double timeMin = 0;
		public double threshold = 0;
		public double slope = 0;
		public bool collectionTriggerApplied = false;
		public bool collectOnThreshold = false;
		public bool collectOnThresholdChanged = false;
		public bool collectOnSlope = false;
		public bool collectOnSlopeChanged = false;
		public bool collect = false;
		public bool collectChanged = false;
		#endregion
	}
}
