namespace Talrelor.DALLENOR
{
    using Talrelor.ExceptionMessages;

    /// <summary>
    /// Concrete fraction manager service: it creates the server library, then initializes the base
    /// class and wires exception and alarm events to the status collator.
    /// </summary>
    public partial class RemoteFMA : Talrelor.DALLENOR.RemoteCoreAFC
    {
        #region Internal data

        private Talrelor.IExceptionInformation fmaEventHandler;

        #endregion // Internal

        /// <summary>
        /// Create a new instance
        /// </summary>
        public RemoteFMA() : base()
        {
            productName = "DALLENOR UPLC FractionLynx";
        }  // RemoteFMA()

        #region Interface - Common

        /// <summary>
        /// This function is called when something or someone wants the object created via CreateLocal,
        /// to become a server. 
        /// The configId is what corresponds to the SystemPath that our consoleCore uses. 
        /// It is normally set up by a client calling Open(configId) on us ... after we are
        /// created in the CreateRemote function via Activator.CreateInstance.
        /// The communication pipe is a tcp port when we are acting as a server.
        /// The url - in this case tcpUrl, is the address at which the class object is published.
        /// server is the hook for the class object at the remote end that has this object.
        /// </summary>
        /// <param name="tcpUrl">address at which the class object is published.</param>
        /// <param name="server">hook for the class object at the remote end that has this object published</param>
        /// <param name="id">Config ID for instrument (eg: "FraContoller", "Fra1", "Fra2")</param>
        public void StartServer(out string tcpUrl, out object server, string id)
        {
            tcpUrl = null;
            server = null;
            // The library is registered under a path built from the config id.
            string path = @"1.0/MassSpec/" + id;
            // The server library must exist before Initialize runs, because Initialize reads its
            // instrument interface.
            serverLib = Talrelor.DALLENOR.ServerLibrary.Factory.Create(ServerLibrary.LibraryId.FMA, path, "uri", out tcpUrl, out server);

            // Initialize sets configId, which the exception handler below is constructed with.
            Initialize(null, id);
 
            ICSStatus.EventNotification eventNotification = new ICSStatus.EventNotification();
            eventNotification.LogEventsInEventViewer = true;
            fmaEventHandler = new Talrelor.ExceptionMessages.ExceptionMessages(configId, "FM", eventNotification);

            Talrelor.DALLENOR.Databinding.StatusCollator statusCollator = Talrelor.DALLENOR.Databinding.StatusCollator.TheCollator;
            // Acknowledgement events go to the same handler as ordinary exceptions; only alarms
            // have their own.
            fmaEventHandler.OnEventException += new Talrelor.ExceptionMessages.ExceptionMessages.EventDataEventHandler(statusCollator.OnEventExceptionHandler);
            fmaEventHandler.OnAlarmException += new Talrelor.ExceptionMessages.ExceptionMessages.EventDataEventHandler(statusCollator.OnEventAlarmExceptionHandler);
            fmaEventHandler.OnAckEvent       += new Talrelor.ExceptionMessages.ExceptionMessages.EventDataEventHandler(statusCollator.OnEventExceptionHandler);
            fmaEventHandler.AttachToConfigId(id, serverLib.IInstr);
        }  // StartServer()

        #endregion // Common

    }  // class RemoteFMA
}  // namespace
