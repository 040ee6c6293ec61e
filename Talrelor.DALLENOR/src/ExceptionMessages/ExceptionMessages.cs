namespace Talrelor
{
  /// <summary>
  /// An instrument's exceptions, alarms and their acknowledgements, as .NET events.
  /// </summary>
  public interface IExceptionInformation
  {
    event Talrelor.ExceptionMessages.ExceptionMessages.EventDataEventHandler OnEventException;
    event Talrelor.ExceptionMessages.ExceptionMessages.EventDataEventHandler OnAlarmException;
    event Talrelor.ExceptionMessages.ExceptionMessages.EventDataEventHandler OnAckEvent;

    void AttachToConfigId(string configId, INSTRUMENTIFCLib.IInstrument instrument);
  }
}

namespace Talrelor.ExceptionMessages
{
  /// <summary>
  /// Listens to the events ICS publishes for one instrument, once attached to its config id,
  /// and raises them as exceptions, alarms or acknowledgements; the text carries the module
  /// code and the event code, e.g. "FM 12: ...".
  /// </summary>
  public class ExceptionMessages : IExceptionInformation
  {
    public delegate void EventDataEventHandler(string configId, string text);

    private string configId;
    private readonly string moduleCode;
    private readonly ICSStatus.EventNotification notification;

    public event EventDataEventHandler OnEventException;
    public event EventDataEventHandler OnAlarmException;
    public event EventDataEventHandler OnAckEvent;

    public ExceptionMessages(string configId, string moduleCode, ICSStatus.EventNotification notification)
    {
      this.configId = configId;
      this.moduleCode = moduleCode;
      this.notification = notification;
    }

    public void AttachToConfigId(string configId, INSTRUMENTIFCLib.IInstrument instrument)
    {
      this.configId = configId;
      ICSStatus.EventNotification.InstrumentEvent -= OnInstrumentEvent;
      ICSStatus.EventNotification.InstrumentEvent += OnInstrumentEvent;
    }

    private void OnInstrumentEvent(string id, int kind, int code, string text)
    {
      if (id != configId)
      {
        return;
      }
      string message = moduleCode + " " + code + ": " + text;
      if (notification.LogEventsInEventViewer)
      {
        Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Info, message, "EventViewer");
      }
      EventDataEventHandler handler = kind == 1 ? OnAlarmException : kind == 2 ? OnAckEvent : OnEventException;
      if (handler != null)
      {
        handler(configId, message);
      }
    }
  }
}
