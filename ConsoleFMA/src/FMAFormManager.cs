/*
 * Exposes the core form manager under another class name, declaring only a parameterless
 * constructor; all behaviour is inherited.
 */
using System.IO.Ports;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR.CommonForms;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.Utilities;

namespace Talrelor.DALLENOR
{
    public class FMAFormManager : CoreAFCFormManager
    {
        public FMAFormManager()
            : base()
        {
        }
    }
}
