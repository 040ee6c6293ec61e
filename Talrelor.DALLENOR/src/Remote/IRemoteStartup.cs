namespace Talrelor.DALLENOR.Remote
{
  /// <summary>
  /// State of a system's start-up sequence.
  /// </summary>
  public enum StState
  {
    Idle
  }

  /// <summary>
  /// Start-up and shutdown of a system, as the console drives it.
  /// </summary>
  public interface IRemoteStartup
  {
    string RestoreSettings(bool isAMT, bool isShutdown);
    void StoreSettings(bool isAMT, bool isShutdown, string xml);
    StState StartupState { get; }
    int StartupStage { get; set; }
    void ApplyMethod(bool isAMT);
    bool RunStartup(bool isAMT, bool deferSetupMethod);
    bool RunShutdown(bool isAMT);
    bool AdvanceStartup();
    void InterruptStartup();
    void AppendMethodInfo(System.Collections.ArrayList stringList, string methodXML, string nextMethodXML);
    bool LogResult(bool isAMT, string functionName, string instrumentName, string context);
  }
}
