namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The status channel of one instrument: passes on each detailed status that ICS publishes
  /// for its config id. A handler added late is handed the last status at once.
  /// </summary>
  public class ChannelBuffer
  {
    public delegate void DetailedStatusEventHandler(string currentState, string statusDetail);

    private readonly string configId;
    private DetailedStatusEventHandler detailedStatusArrived;

    public ChannelBuffer(string configId)
    {
      this.configId = configId;
      ICSStatus.EventNotification.DetailedStatus += OnDetailedStatus;
    }

    public event DetailedStatusEventHandler DetailedStatusArrived
    {
      add
      {
        detailedStatusArrived += value;
        string[] last = ICSStatus.EventNotification.LastStatus(configId);
        if (last != null)
        {
          value(last[0], last[1]);
        }
      }
      remove
      {
        detailedStatusArrived -= value;
      }
    }

    private void OnDetailedStatus(string id, string currentState, string statusXml)
    {
      DetailedStatusEventHandler handler = detailedStatusArrived;
      if (id == configId && handler != null)
      {
        handler(currentState, statusXml);
      }
    }
  }
}
