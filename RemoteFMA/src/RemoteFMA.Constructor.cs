namespace Talrelor.DALLENOR
{
	/// <summary>
	/// RemoteFMA is the remote facade of the FMA server.
	/// </summary>
	public partial class RemoteFMA : RemoteCoreAFC
	{
		public RemoteFMA(object temp, string id) : base()
		{
			// serverLib is assigned before Initialize so setup runs against this server.
			this.serverLib = new ServerLibClass();
			Initialize(temp, id);
		}
	}
}
