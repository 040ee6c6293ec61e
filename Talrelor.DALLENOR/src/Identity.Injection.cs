/*
 * Lazily builds an IdentityInfo from the executing assembly on the first Info call and caches it
 * for later calls.
 */
using System.Reflection;
using Talrelor.DALLENOR;

namespace Talrelor.DALLENOR
{
  public class Identity
  {
    public static IdentityInfo Info()
    {
      if (info == null)
      {
        info = new IdentityInfo(Assembly.GetExecutingAssembly());
      }
      return Identity.info;
    }

    static IdentityInfo info = null;

  }
}
