/*
 * Defines the layered instrument contracts: IInstrumentBase gives identity, status and commands,
 * IInstrumentBase2 adds exclusive access and a context, and IInstrumentBase3 adds role settings.
 * IInstrumentInterfaces exposes the underlying INSTRUMENTIFCLib interfaces.
 */
namespace Talrelor.DALLENOR.Remote
{
  /// <summary>
  /// What every instrument offers the console: identity, state and service calls.
  /// </summary>
  public interface IInstrumentBase
  {
    string Name { get; }
    string ProductName { get; set; }
    string SerialNumber { get; }
    string SoftwareVersion { get; }
    string InstrumentType { get; }
    int Rank { get; set; }

    void ResetInstrument();
    bool GetDiagnosticXmlData(out string resultsXml);
    bool DoCommand(string commandXml);
    bool DoCommand(string commandXml, out string resultXml);
    void VisualID(int seconds);

    bool IsOnLine { get; }
    bool IsExclusive { get; }
    bool IsAvailable { get; }
    bool IsIdle { get; }
    string StatusXml { get; }
    string ConfigurationXml { get; }
    SystemRole Role { get; }
  }

  public interface IInstrumentBase2 : IInstrumentBase
  {
    bool IsInjectionRunning { get; }
    /// <summary>
    /// A nonzero granted means access was given; RemoteSystem.RequestInteractive counts 0 as
    /// refusal and releases those that granted.
    /// </summary>
    void RequestExclusive(out sbyte granted);
    void ReleaseExclusive();
    /// <summary>
    /// RemoteSystem.GetContext uses the first non-empty context among its instruments.
    /// </summary>
    string GetContext();
  }

  public interface IInstrumentBase3 : IInstrumentBase2
  {
    string RoleRoot { get; set; }
    string RoleID { get; set; }
    string RoleName { get; set; }
    int RoleIndex { get; set; }
    int RoleCount { get; set; }
    void ApplyRole(int roleNumber);
    void ApplyRole(string roleString);
  }

  /// <summary>
  /// The raw instrument interfaces behind a remote instrument.
  /// </summary>
  public interface IInstrumentInterfaces
  {
    string IcsStatus { get; }
    INSTRUMENTIFCLib.IInstrument2 InstrumentInterface { get; }
    INSTRUMENTIFCLib.IDetector DetectorInterface { get; }
    INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface { get; }
  }

  public enum SystemRole
  {
    FractionManager
  }
}
