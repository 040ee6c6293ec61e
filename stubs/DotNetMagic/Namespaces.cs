// Stand-in for Crownwood.DotNetMagic (a third-party Windows Forms library that is not served):
// the namespaces the project imports but takes nothing from.
namespace Crownwood.DotNetMagic.Common
{
  internal static class NamespaceMarker { }
}

namespace Crownwood.DotNetMagic.Docking
{
  internal static class NamespaceMarker { }
}

namespace Crownwood.DotNetMagic.Forms
{
  internal static class NamespaceMarker { }
}
