using System;
using System.Globalization;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Inside a using block of this, string resources are looked up in English; the culture in
  /// force before is restored at its end.
  /// </summary>
  public class EnglishResourceContext : IDisposable
  {
    private readonly CultureInfo previous;

    public EnglishResourceContext()
    {
      previous = DallenorResources.Culture;
      DallenorResources.Culture = CultureInfo.GetCultureInfo("en");
    }

    public void Dispose()
    {
      DallenorResources.Culture = previous;
    }
  }
}
