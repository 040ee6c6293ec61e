// Stand-in for the ICS status service: the instrument control software publishes each
// instrument's detailed status and its exception, alarm and acknowledgement events by config id,
// and the console's status collator listens. Here it is an in-process broadcast.
namespace ICSStatus
{
    public delegate void DetailedStatusHandler(string configId, string currentState, string statusXml);

    /// <summary>kind: 0 exception, 1 alarm, 2 acknowledgement.</summary>
    public delegate void InstrumentEventHandler(string configId, int kind, int code, string text);

    public class EventNotification
    {
        private bool logEventsInEventViewer;

        public bool LogEventsInEventViewer
        {
            get { return logEventsInEventViewer; }
            set { logEventsInEventViewer = value; }
        }

        public static event DetailedStatusHandler DetailedStatus;
        public static event InstrumentEventHandler InstrumentEvent;

        private static readonly System.Collections.Generic.Dictionary<string, string[]> lastStatus =
            new System.Collections.Generic.Dictionary<string, string[]>();

        /// <summary>Called by an instrument whenever its status changes.</summary>
        public static void PublishStatus(string configId, string currentState, string statusXml)
        {
            lock (lastStatus)
            {
                lastStatus[configId] = new string[] { currentState, statusXml };
            }
            DetailedStatusHandler handler = DetailedStatus;
            if (handler != null)
                handler(configId, currentState, statusXml);
        }

        /// <summary>The last status published for configId: { currentState, statusXml }, or null.</summary>
        public static string[] LastStatus(string configId)
        {
            lock (lastStatus)
            {
                string[] s;
                return lastStatus.TryGetValue(configId, out s) ? s : null;
            }
        }

        public static void PublishEvent(string configId, int kind, int code, string text)
        {
            InstrumentEventHandler handler = InstrumentEvent;
            if (handler != null)
                handler(configId, kind, code, text);
        }
    }
}
