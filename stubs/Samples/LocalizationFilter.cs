// Stand-in for Microsoft.Samples.LocalizationFilter (an MSDN sample that filters the
// designer's localization properties): the forms create it and use nothing of it, so at run
// time it does nothing.
using System.ComponentModel;

namespace Microsoft.Samples
{
  public sealed class LocalizationFilter : Component
  {
  }
}
