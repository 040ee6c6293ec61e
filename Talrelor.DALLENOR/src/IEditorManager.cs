namespace Talrelor.DALLENOR.CommonForms
{
  /// <summary>
  /// What the method editor needs to know of an instrument.
  /// </summary>
  public interface IEditorManager
  {
    string ShortName { get; }
    string RootXmlElement { get; }
    string ProgID { get; }
  }
}
