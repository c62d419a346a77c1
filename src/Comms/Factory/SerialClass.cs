namespace Booter.Comms.Factory
{
    using System;
    using System.IO;
    using System.IO.Ports;

    /// <summary>
    /// Serial (COM port) Interface
    /// </summary>
    public class SerialClass : absConnection
    {
        /// <summary>
        /// Serial port
        /// </summary>
        private SerialPort ComPort;

        /// <summary>
        /// Baud rate
        /// </summary>
        private int Baud;

        /// <summary>
        /// Port name
        /// </summary>
        private string PortName;

        /// <summary>
        /// receive data buffer
        /// </summary>
        private byte[] dataBuffer;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialClass"/> class.
        /// </summary>
        /// <param name="conArgs">Connection arguments holding the port name and baud rate</param>
        public SerialClass(ConnectionFactoryArgs conArgs)
            : base(conArgs)
        {
            this.dataBuffer = new byte[this.BufferSize];
            // For this connection type the shared argument fields carry the baud rate and the
            // port name.
            this.Baud = conArgs.PortNo_Baud;
            this.PortName = conArgs.IP_PortName;
        }

        /// <summary>
        /// Gets a value indicating whether Connected.
        /// </summary>
        public override bool Connected
        {
            get
            {
                return this.ComPort != null && this.ComPort.IsOpen;
            }
        }

        /// <summary>
        /// Open the serial port and start receiving
        /// </summary>
        /// <returns>ConnectionInfo</returns>
        public override ConnectionInfo Connect()
        {
            try
            {
                this.ComPort = new SerialPort(this.PortName, this.Baud);
                this.ComPort.Open();
                // SerialPort's DataReceived event is not raised under Mono, so the port is read
                // through its stream, one read at a time.
                this.StartReceiving();
                return new ConnectionInfo(ConnectionStatus.Connected, this.ConnectionDescription, "Serial port opened " + this.PortName);
            }
            catch (Exception ex)
            {
                return new ConnectionInfo(ConnectionStatus.Failed, this.ConnectionDescription, "Opening Serial Port:" + ex.GetType().Name + " " + ex.Message);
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
            this.InstanceID = instanceID;
            try
            {
                if (this.Connected)
                {
                    this.ComPort.Write(message, intOff, intLength);
                    return new ConnectionInfo(ConnectionStatus.Connected, this.ConnectionDescription, string.Empty);
                }
                else
                {
                    return new ConnectionInfo(ConnectionStatus.Failed, this.ConnectionDescription, "Serial port is not open");
                }
            }
            catch (Exception ex)
            {
                return new ConnectionInfo(ConnectionStatus.Failed, this.ConnectionDescription, "Serial Send: " + ex.Message);
            }
        }

        /// <summary>
        /// Begin receiving data from the communcations port if connected
        /// </summary>
        /// <param name="InstanceID">Instance ID</param>
        /// <returns>True if active</returns>
        public override bool BeginReceive(int InstanceID)
        {
            if (this.Connected)
            {
                this.StartReceiving();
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
            this.ComPort.Close();
            this.ComPort = null;
        }

        /// <summary>
        /// Get Connection description
        /// </summary>
        /// <returns>Description</returns>
        public override string GetConnectionDescription()
        {
            return "Serial";
        }

        /// <summary>
        /// Set Connection description
        /// </summary>
        /// <param name="strDescription">Description</param>
        /// <returns>True when done</returns>
        public override bool SetConnectionDescription(string strDescription)
        {
            return true;
        }

        /// <summary>
        /// Check whether port is active
        /// </summary>
        /// <returns>True if active</returns>
        protected override bool PortActive()
        {
            return this.ComPort != null;
        }

        /// <summary>
        /// Fires when data has been received
        /// </summary>
        /// <param name="result">IAsync result</param>
        private void Serial_DataReceived(IAsyncResult result)
        {
            DataReceivedArgs dataReceived = new DataReceivedArgs(this.InstanceID, "Serial");

            try
            {
                var bytesReceived = ((Stream)result.AsyncState).EndRead(result);

                if (bytesReceived > 0)
                {
                    // The next read is started when BeginReceive is called.
                    dataReceived.CopyData(this.dataBuffer, (uint)bytesReceived);
                    dataReceived.ConnectionObject = this.ComPort;
                    this.FireReceivedEvent(dataReceived);
                }
                else
                {
                    this.Disconnect(true, "Serial_DataReceived: Zero length data");
                }
            }
            catch (Exception ex)
            {
                this.Disconnect(true, this.InstanceID + "Data receive event: " + ex.Message);
            }
        }

        /// <summary>
        /// Start receiving data
        /// </summary>
        private void StartReceiving()
        {
            Stream stream = this.ComPort.BaseStream;
            stream.BeginRead(this.dataBuffer, 0, this.BufferSize, new AsyncCallback(this.Serial_DataReceived), stream);
        }
    }
}
