/*
 * Defines how a module's leak detectors are switched on or off and how their setting and leak
 * state are read, each detector chosen by an integer index.
 */
namespace Talrelor.DALLENOR.Remote
{
  public enum LeakDetectorConfig
  {
    Disabled,
    Enabled
  }

  public enum LeakDetectorState
  {
    LeakDetected,
    NoLeakDetected,
    NotPresent
  }

  /// <summary>
  /// A module's leak detectors, by index.
  /// </summary>
  public interface ILeakDetector
  {
    void EnableConfig(bool enable, int index);
    LeakDetectorConfig Config(int index);
    LeakDetectorState State(int index);
  }
}
