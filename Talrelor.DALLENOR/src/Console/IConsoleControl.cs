namespace Talrelor.DALLENOR
{
  /// <summary>
  /// A console control that follows the instrument's state: Offline (instrument not online)
  /// and Exclusive (instrument held exclusively, so the control may not act) both grey it out
  /// and lock it.
  /// </summary>
  public interface IConsoleControl
  {
    bool Offline { get; set; }
    bool Exclusive { get; set; }
  }
}
