/*
 * Wraps one server object and hands it out through several typed views, so each property returns
 * that same instance, either directly or cast with `as`.
 */
using Microsoft.Win32;

using Talrelor.DALLENOR;
using INSTRUMENTIFCLib;

namespace Talrelor.DALLENOR
{
  public class ServerLibClass : IServerLib
  {
    /// <summary>
    /// Created once per wrapper and shared by every getter below.
    /// </summary>
    protected WFMAServerLib.FMAServerClass serverClass = new WFMAServerLib.FMAServerClass();

    public WFMAServerLib.IFMADiagnostics IDiag
    {
      get
      {
        return serverClass;
      }
    }

    public WFMAServerLib.FMAServerClass FMAServerClass
    {
      get
      {
        return serverClass;
      }
    }

    /// <summary>
    /// `as` yields null instead of throwing when the object lacks this interface, so callers must
    /// check each cast view.
    /// </summary>
    public IInstrument IInstr
    {
      get
      {
        return serverClass as IInstrument;
      }
    }

    public IInstrument3 IInstr3
    {
      get
      {
        return serverClass as IInstrument3;
      }
    }

    public IDetector IDetector
    {
      get
      {
        return serverClass as IDetector;
      }
    }

    public const string GUID_CONTROL_PANEL = "7510DF6E-FD23-4193-AAC0-B5AF7DD03654";
  }
}
