namespace Booter.Comms
{
    /// <summary>
    /// Zero equals success or no errors
    /// </summary>
    public enum ConnectionErrors
    {
        /// <summary>
        /// No error in connection
        /// </summary>
        None = 0,

        /// <summary>
        /// Connection Timeout
        /// </summary>
        Timeout,
    }

    /// <summary>
    /// Status of connection
    /// </summary>
    public enum ConnectionStatus
    {
        /// <summary>
        /// Connection OK
        /// </summary>
        Connected = 0,

        /// <summary>
        /// Failed to connect
        /// </summary>
        Failed,

        /// <summary>
        /// time out during connection
        /// </summary>
        Timeout,

        /// <summary>
        /// Socket is disconnected
        /// </summary>
        Disconnected,

        /// <summary>
        /// Connection was disposed
        /// IP Address may be wrong
        /// </summary>
        Disposed,
    }

    /// <summary>
    /// Connection Types
    /// </summary>
    public enum ConnectorType
    {
        /// <summary>
        /// Type not set or unknown
        /// </summary>
        NotSet = 0,

        /// <summary>
        /// Serial connection class (COM port)
        /// </summary>
        Serial,

        /// <summary>
        /// Ethernet connection class
        /// </summary>
        Ethernet,

        /// <summary>
        /// USB connection
        /// </summary>
        USB,

        /// <summary>
        /// Demo mode
        /// </summary>
        Demo,

        /// <summary>
        /// Peeker Server Protocol
        /// </summary>
        PSRV
    }
    
    /// <summary>
    /// Data Response Status
    /// </summary>
    public enum DataResponseStatus
    {
        /// <summary>
        /// Response complete
        /// </summary>
        Complete = 0,

        /// <summary>
        /// Partial response
        /// </summary>
        Partial,

        /// <summary>
        /// Error 
        /// </summary>
        Error,

        /// <summary>
        /// Unit is busy
        /// </summary>
        Busy,
    }    
}
