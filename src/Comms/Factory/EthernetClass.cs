namespace Booter.Comms.Factory
{
    using System;
    using System.Net;
    using System.Net.Sockets;

    /// <summary>
    /// Ethernet Interface
    /// </summary>
    public class EthernetClass : absConnection
    {
        /// <summary>
        /// Socket
        /// </summary>
        private Socket ComPort;

        /// <summary>
        /// IP Port number
        /// </summary>
        private int PortNo;

        /// <summary>
        /// IP Address
        /// </summary>
        private string IpAddress;

        /// <summary>
        /// receive data buffer
        /// </summary>
        private byte[] dataBuffer;

        /// <summary>
        /// 1 once a send has started the first receive; BeginReceive starts each one after it
        /// </summary>
        private int ReceiveStarted;

        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetClass"/> class.
        /// </summary>
        /// <param name="conArgs">Connection arguments holding the IP address and port number</param>
        public EthernetClass(ConnectionFactoryArgs conArgs)
            : base(conArgs)
        {
            // This single buffer is allocated once and reused by every receive. Its size comes
            // from the base class.
            this.dataBuffer = new byte[this.BufferSize];
            // For this connection type the shared argument fields carry the TCP port and the IP
            // address.
            this.PortNo = conArgs.PortNo_Baud;
            this.IpAddress = conArgs.IP_PortName;
        }

        /// <summary>
        /// Gets a value indicating whether Connected.
        /// </summary>
        public override bool Connected
        {
            get
            {
                // The socket is null before the first Connect and after CloseConnection.
                if (this.ComPort == null)
                {
                    return false;
                }
                else
                {
                    return this.ComPort.Connected;
                }
            }
        }

        /// <summary>
        /// Connect to specified IP address and port number
        /// </summary>
        /// <returns>ConnectionInfo</returns>
        public override ConnectionInfo Connect()
        {
            IPAddress ipAddress;

            try
            {
                // Parse accepts only an IP literal, not a host name, and throws FormatException
                // otherwise. That exception is reported as Failed by the catch below.
                ipAddress = IPAddress.Parse(this.IpAddress);
                this.ReceiveStarted = 0;
                this.ComPort = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                // The connection attempt is bounded to 1200 ms rather than waiting for a blocking
                // Connect.
                var asyncResult = this.ComPort.BeginConnect(ipAddress, this.PortNo, null, null);
                bool isSuccess = asyncResult.AsyncWaitHandle.WaitOne(1200, true);                
                asyncResult.AsyncWaitHandle.Close();

                // A timeout is reported as Failed, not as Timeout. A socket that did not connect is
                // closed, so it cannot connect later or stay behind for the next Connect.
                if (!isSuccess)
                {
                    this.CloseConnection();
                    return new ConnectionInfo(ConnectionStatus.Failed, this.ConnectionDescription, "Ethernet Failed to connect server.");
                }
                else
                {
                    // The wait also ends when the connect completes with an error, so Connected is
                    // checked instead of assumed.
                    if (this.ComPort != null && this.ComPort.Connected)
                    {
                        return new ConnectionInfo(ConnectionStatus.Connected, this.ConnectionDescription, "Socket connected " + this.IpAddress + " port " + this.PortNo);
                    }
                    else
                    {
                        this.CloseConnection();
                        return new ConnectionInfo(ConnectionStatus.Disconnected, this.ConnectionDescription, "Socket disconnected " + this.IpAddress + " port " + this.PortNo);
                    }
                }
                
            }
            catch (ObjectDisposedException)
            {
                return new ConnectionInfo(ConnectionStatus.Disposed, this.ConnectionDescription, "Object disposed " + this.IpAddress + " port " + this.PortNo);
            }
            catch (Exception ex)
            {
                return new ConnectionInfo(ConnectionStatus.Failed, this.ConnectionDescription, "Opening Ethernet Port:" + ex.GetType().Name + " " + ex.Message);
            }
        }

        /// <summary>
        /// Sending Data
        /// </summary>
        /// <param name="message">Data to send</param>
        /// <param name="intOff">Offset</param>
        /// <param name="intLength">Length</param>
        /// <param name="instanceID">Instance ID</param>
        /// <returns>Connection info struc</returns>
        public override ConnectionInfo Send(byte[] message, int intOff, int intLength, int instanceID)
        {
            Socket skt;

            // Stored so the asynchronous receive callbacks tag their events with the caller's
            // instance.
            this.InstanceID = instanceID;
            try
            {
                // If the socket is null (never connected or already closed), the access throws and
                // the catch reports Failed.
                skt = this.ComPort;
                skt.SendTimeout = 1000;
                if (skt.Connected)
                {
                    // Returns Connected once the send is queued, before any byte has gone out.
                    // OnSendComplete then starts the receive for the reply.
                    skt.BeginSend(message, intOff, intLength, SocketFlags.None, new AsyncCallback(this.OnSendComplete), skt);
                    return new ConnectionInfo(ConnectionStatus.Connected, this.ConnectionDescription, string.Empty);
                }
                else
                {
                    return new ConnectionInfo(ConnectionStatus.Failed, this.ConnectionDescription, "Failed to send Ethernet packet");
                }
            }
            catch (Exception ex)
            {
                return new ConnectionInfo(ConnectionStatus.Failed, this.ConnectionDescription, "Ethernet Send: " + ex.Message);
            }
        }

        /// <summary>
        /// Begin receiving data from the communcations port if connected
        /// </summary>
        /// <param name="InstanceID">Instance ID</param>
        /// <returns>True if active</returns>
        public override bool BeginReceive(int InstanceID)
        {
            // The field is read once, so the null check and the use see the same socket.
            Socket skt = this.ComPort;

            if (skt != null && skt.Connected)
            {
                this.StartReceiving(skt);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Close open connections
        /// </summary>
        protected override void CloseConnection()
        {
            // The socket is taken and the field cleared in one step, so a second call made
            // meanwhile (the receive callback's Disconnect) finds null and returns.
            // After this, Connected and PortActive report false.
            Socket skt = System.Threading.Interlocked.Exchange(ref this.ComPort, null);
            if (skt == null)
            {
                return;
            }

            // Shutdown throws on an unconnected socket, so it is called only while connected.
            if (skt.Connected)
            {
                skt.Shutdown(SocketShutdown.Both);
            }

            skt.Close();
        }

        /// <summary>
        /// Get Connection description
        /// </summary>
        /// <returns>Description</returns>
        public override string GetConnectionDescription()
        {
            return "Ethernet";
        }

        /// <summary>
        /// Set Connection description
        /// </summary>
        /// <param name="strDescription">Description</param>
        /// <returns>True when done</returns>
        public override bool SetConnectionDescription(string strDescription)
        {
            // The description is fixed as "Ethernet". This stores nothing and always returns true.
            return true;
        }

        /// <summary>
        /// Check whether port is active
        /// </summary>
        /// <returns>True if active</returns>
        protected override bool PortActive()
        {
            // Active means a socket object exists, not that it is connected.
            if (this.ComPort == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Fires when data has been received
        /// </summary>
        /// <param name="result">IAsync result</param>
        private void Ethernet_DataReceived(IAsyncResult result)
        {
            DataReceivedArgs dataReceived = new DataReceivedArgs(this.InstanceID, "Ethernet");

            try
            {
                var bytesReceived = 0;
                // AsyncState is the socket passed in by StartReceiving.
                var skt = (Socket)result.AsyncState;

                if (skt != null)
                {
                    if (skt.Connected)
                    {
                        try
                        {
                            // EndReceive returns 0 when the remote side closes the connection
                            // gracefully.
                            bytesReceived = skt.EndReceive(result);
                        }
                        catch (SocketException sex)
                        {
                            this.Disconnect(true, this.InstanceID + " Ethernet_DataReceived " + sex.Message);
                        }
                    }
                    else
                    {
                        this.Disconnect(true, this.InstanceID + " Socket disconnected after receive.");
                    }
                }
                else
                {
                    this.Disconnect(true, this.InstanceID + "Socket disposed after receive.");
                }

                // copy across the bytes
                if (bytesReceived > 0)
                {
                    // Only the first bytesReceived bytes of the shared buffer are copied out. No
                    // new receive is started here. The next one begins when BeginReceive is called,
                    // so only one receive uses the buffer at a time.
                    dataReceived.CopyData(this.dataBuffer, (uint)bytesReceived);
                    dataReceived.ConnectionObject = skt;
                    this.FireReceivedEvent(dataReceived);
                }
                else
                {
                    // A count of zero means the peer closed the connection or one of the branches
                    // above failed, so the connection is dropped.
                    this.Disconnect(true, "Ethernet_DataReceived: Zero length data");
                }
            }
            catch (SocketException sex)
            {
                var strErrMsg = this.InstanceID + "Data receive event: Socket connection aborted " + sex.Message;
                this.Disconnect(true, strErrMsg);
            }
            catch (ObjectDisposedException oeex)
            {
                var strErrMsg = this.InstanceID + "Object Disposed: " + oeex.Message;
                this.Disconnect(true, strErrMsg);
            }
            catch (Exception ex)
            {
                var strErrMsg = this.InstanceID + "Data receive event: " + ex.Message;
                this.Disconnect(true, strErrMsg);
            }
        }

        /// <summary>
        /// Fires when data send is complete
        /// </summary>
        /// <param name="result">IAsync result</param>
        private void OnSendComplete(IAsyncResult result)
        {
            // Send failures are reported through the received-data event with ErrorMessage set,
            // because Send has already returned.
            DataReceivedArgs rdata = new DataReceivedArgs(this.InstanceID, "Ethernet");

            try
            {
                var skt = (Socket)result.AsyncState;
                var bytesSent = skt.EndSend(result);

                if (bytesSent > 0)
                {
                    // The first successful send starts the wait for the unit's reply. Later ones
                    // leave it to the receive already pending, which would share the buffer.
                    if (System.Threading.Interlocked.Exchange(ref this.ReceiveStarted, 1) == 0)
                    {
                        this.StartReceiving(skt);
                    }
                }
                else
                {
                    rdata.ErrorMessage = "Zero bytes sent";
                    this.FireReceivedEvent(rdata);
                }
            }
            catch (Exception ex)
            {
                rdata.ErrorMessage = "On send complete: " + ex.Message;
                this.FireReceivedEvent(rdata);
            }
        }

        /// <summary>
        /// Start receiving data
        /// </summary>
        /// <param name="skt">Socket</param>
        private void StartReceiving(Socket skt)
        {
            // Clearing the buffer stops bytes from an earlier reply from showing past the new
            // data.
            Array.Clear(this.dataBuffer, 0, this.BufferSize);
            skt.BeginReceive(this.dataBuffer, 0, this.BufferSize, SocketFlags.None, new AsyncCallback(this.Ethernet_DataReceived), skt);
        }
    }
}
