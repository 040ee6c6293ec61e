using System;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Marks an assembly's string-resource class, whose static Initialize(Assembly) loads its
  /// strings.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class InitializeResourcesAttribute : Attribute
  {
  }
}
