// Stand-in for the instrument-control (ICS) type library INSTRUMENTIFCLib, a COM interop
// assembly that these machines lack. Only the members that the project calls are declared.
namespace INSTRUMENTIFCLib
{
    public enum _InstrStatus
    {
        InstrStatus_OK = 0,
        InstrStatus_NOTFOUND = 1
    }

    public interface IInstrument
    {
        void Identify(string configId, int timeout);
        void GetStatusDetail(out _InstrStatus status, out sbyte state, out string statusXml);
        void GetConfiguration(out string config);
        void RequestExclusive(string who, out sbyte granted);
        void ReleaseExclusive();
    }

    public interface IInstrument2
    {
    }

    public interface IInstrument3
    {
        void GetDiagnosticData(out string resultsXml);
        void SetSerialNumber(string serialNumber);
        void ResetNVRam();
        void GetContext(out string context);
        void ResetInstrument();
        void RunDiagnostics(string commandXml, out sbyte result);
        void VisualID(int seconds);
    }

    public interface IDetector
    {
    }

    public interface IAutoSampler
    {
    }
}
