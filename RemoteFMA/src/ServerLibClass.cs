/*
 * Wraps one FMAServerClass instance, created with this object, and exposes it through several
 * interface-typed properties; each property casts that same instance, so all views act on one
 * server object.
 */
using INSTRUMENTIFCLib;
using WFMAServerLib;

namespace Talrelor.DALLENOR
{
    public class ServerLibClass :  IServerLib
    {
        public const string GUID_CONTROL_PANEL = "7510DF6E-FD23-4193-AAC0-B5AF7DD03654";
        protected FMAServerClass serverClass = new FMAServerClass();
        
        /// <summary>
        /// An as cast returns null rather than throwing when the instance lacks the interface, so
        /// check each view before use.
        /// </summary>
        public IFMADiagnostics IDiag
        {
            get
            {
                return serverClass as IFMADiagnostics;
            }
        }

        public FMAServerClass FMAServerClass
        {
            get
            {
                return serverClass;
            }
        }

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
    }
}
