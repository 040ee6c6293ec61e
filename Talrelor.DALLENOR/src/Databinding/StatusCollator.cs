using System.Collections.Generic;
using System.Diagnostics;

namespace Talrelor.DALLENOR.Databinding
{
  /// <summary>
  /// Collates the console's instruments: one status channel per config id, and the exceptions
  /// and alarms they raise, newest last.
  /// </summary>
  public class StatusCollator
  {
    private static readonly StatusCollator theCollator = new StatusCollator();

    private readonly Dictionary<string, ChannelBuffer> channels = new Dictionary<string, ChannelBuffer>();
    private readonly List<string> messages = new List<string>();

    public static StatusCollator TheCollator
    {
      get { return theCollator; }
    }

    /// <summary>
    /// The status channel of configId, made on first request.
    /// </summary>
    public ChannelBuffer AddInstrument(string configId)
    {
      lock (channels)
      {
        ChannelBuffer channel;
        if (!channels.TryGetValue(configId, out channel))
        {
          channel = new ChannelBuffer(configId);
          channels[configId] = channel;
        }
        return channel;
      }
    }

    /// <summary>
    /// The exception and alarm messages received so far, as "configId: text".
    /// </summary>
    public string[] Messages
    {
      get { lock (messages) { return messages.ToArray(); } }
    }

    public void OnEventExceptionHandler(string configId, string text)
    {
      Add(TraceLevel.Warning, configId, text);
    }

    public void OnEventAlarmExceptionHandler(string configId, string text)
    {
      Add(TraceLevel.Error, configId, text);
    }

    private void Add(TraceLevel level, string configId, string text)
    {
      TraceLog.Write(level, text, configId);
      lock (messages)
      {
        messages.Add(configId + ": " + text);
      }
    }
  }
}
