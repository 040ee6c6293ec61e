using WFMAServerLib;
using INSTRUMENTIFCLib;

namespace Talrelor.DALLENOR
{
    /// <exclude />
    public interface IServerLib
    {
        /// <exclude />
        WFMAServerLib.IFMADiagnostics IDiag { get; }
        /// <exclude />
        WFMAServerLib.FMAServerClass FMAServerClass { get; }
        /// <exclude />
        INSTRUMENTIFCLib.IInstrument IInstr { get; }
        /// <exclude />
        INSTRUMENTIFCLib.IInstrument3 IInstr3 { get; }
        /// <exclude />
        INSTRUMENTIFCLib.IDetector IDetector { get;}
    }
}
