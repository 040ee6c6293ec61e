// Stand-in for Crownwood.DotNetMagic's controls (a third-party Windows Forms library that is
// not served): the styled button, a plain Windows Forms button underneath.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
  public class ButtonWithStyle : Button
  {
  }
}
