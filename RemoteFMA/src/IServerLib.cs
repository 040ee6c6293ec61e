/*
 * Exposes one server library's diagnostics, server class, two instrument views and detector as
 * read-only properties.
 */
using WFMAServerLib;
using INSTRUMENTIFCLib;
namespace Talrelor.DALLENOR
{
	/// <summary>
	/// ServerLib interface.
	/// </summary>
	public interface IServerLib
	{
		IFMADiagnostics IDiag { get; }

		FMAServerClass FMAServerClass { get; }

		IInstrument IInstr { get; }

		IInstrument3 IInstr3 { get; }

		IDetector IDetector { get; }
	}
}
