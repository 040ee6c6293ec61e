namespace Talrelor.DALLENOR.ServerLibrary
{
    /// <summary>
    /// The server libraries this server can create.
    /// </summary>
    public enum LibraryId
    {
        FMA
    }

    /// <summary>
    /// Creates the server library of an instrument. The console runs the server in-process, so
    /// nothing is published on a channel: the url is the library's path and the server object
    /// is the library itself.
    /// </summary>
    public static class Factory
    {
        public static IServerLib Create(LibraryId id, string path, string uri, out string tcpUrl, out object server)
        {
            IServerLib serverLib = new ServerLibClass();
            tcpUrl = path + "/" + uri;
            server = serverLib;
            return serverLib;
        }
    }
}
