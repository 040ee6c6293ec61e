namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The console's font facades: the face family a form's console controls are drawn in.
  /// </summary>
  public enum ConsoleFacadeType
  {
    New, Common, Wfma, Ems2, Brillard, ConsoleFacadeFma
  }

  /// <summary>
  /// The console's font definitions: the facade in use.
  /// </summary>
  public static class ConsoleFontDef
  {
    public static Talrelor.DALLENOR.ConsoleFacadeType Facade { get; set; }

    /// <summary>
    /// The facades as some forms name them here.
    /// </summary>
    public static class ConsoleFacadeType
    {
      public const Talrelor.DALLENOR.ConsoleFacadeType Brillard = Talrelor.DALLENOR.ConsoleFacadeType.Brillard;
    }
  }

  /// <summary>
  /// The console styles as some forms name them here.
  /// </summary>
  public static class ConsoleDefs
  {
    public static class BackgroundStyleType
    {
      public const Talrelor.DALLENOR.BackgroundStyleType ConsoleNormal = Talrelor.DALLENOR.BackgroundStyleType.ConsoleNormal;
      public const Talrelor.DALLENOR.BackgroundStyleType ConsoleProtected = Talrelor.DALLENOR.BackgroundStyleType.ConsoleProtected;
    }

    public static class FontStyleType
    {
      public const Talrelor.DALLENOR.FontStyleType ConsoleMediumBold = Talrelor.DALLENOR.FontStyleType.ConsoleMediumBold;
    }
  }
}

namespace Talrelor.DALLENOR.Instrument.Types.Utilities.Fonts
{
  /// <summary>
  /// The facades as some forms name them here.
  /// </summary>
  public static class ConsoleFacadeType
  {
    public const Talrelor.DALLENOR.ConsoleFacadeType ConsoleFacadeFma = Talrelor.DALLENOR.ConsoleFacadeType.ConsoleFacadeFma;
  }
}
