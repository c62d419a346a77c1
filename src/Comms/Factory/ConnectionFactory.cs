namespace Booter.Comms.Factory
{
    using System;

    /// <summary>
    /// Makes the link for a connection type
    /// </summary>
    public static class ConnectionFactory
    {
        /// <summary>
        /// Make the link that the arguments' ConnectionType names
        /// </summary>
        /// <param name="conArgs">Connection arguments</param>
        /// <returns>Serial or Ethernet link</returns>
        public static absConnection InitialiseConnectionType(ConnectionFactoryArgs conArgs)
        {
            switch (conArgs.ConnectionType)
            {
                case ConnectorType.Serial:
                    return new SerialClass(conArgs);
                case ConnectorType.Ethernet:
                    return new EthernetClass(conArgs);
                default:
                    throw new NotSupportedException("Connection type " + conArgs.ConnectionType);
            }
        }
    }
}
