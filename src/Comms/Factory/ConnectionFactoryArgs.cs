namespace Booter.Comms.Factory
{
    /// <summary>
    /// Bundles everything needed to build a serial or IP connection.
    /// </summary>
    public class ConnectionFactoryArgs
    {
        public ConnectorType ConnectionType;        // Serial / IP
        public int BufferSize;                      // Size of internal receive buffer
        /// <summary>
        /// Holds the baud rate for a serial link but the port number for an IP link, so its meaning
        /// depends on ConnectionType.
        /// </summary>
        public int PortNo_Baud;                     // Port Handle or Baud rate for Serial Connections
        /// <summary>
        /// Likewise holds the COM port name for serial or the IP address for a network link.
        /// </summary>
        public string IP_PortName;                  // For a serial port, this is the Port Name (COM#), otherwise it is IP and Port number

        public DataReceivedEventDelegate DataReceivedMethod;     // Method to run when data is received
        public ConnectionChangeEventDelegate ConnectionChangedMethod;        // Method to run when port changes status

        public ConnectionFactoryArgs(ConnectorType ConnectionType, int BufferSize, int PortNo_Baud, 
                                     string IP_PortName, DataReceivedEventDelegate DataReceivedMethod,
                                     ConnectionChangeEventDelegate ConnectionChangedMethod)
        {
            this.ConnectionType = ConnectionType;
            this.BufferSize = BufferSize;
            this.PortNo_Baud = PortNo_Baud;
            this.IP_PortName = IP_PortName;
            this.DataReceivedMethod = DataReceivedMethod;
            this.ConnectionChangedMethod = ConnectionChangedMethod;
        }
    }
}
