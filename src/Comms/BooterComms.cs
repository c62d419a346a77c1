using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using System.Management;
using System.IO.Ports;
using System.Text;

namespace Booter.Comms
{
    /// <summary>
    /// comms class for Booter
    /// </summary>
    public class BooterComms
    {
        #region Private Members
            #region Private Constants
            /// <summary>
            /// Default timeout for no data comming from card
            /// </summary>
            const int _ReceiveTimeoutInterval = 3000; // ms
            /// <summary>
            /// Maximum size of data buffer
            /// </summary>
            const int BUFFER_SIZE = 512;
            #endregion

            #region Private members
            private byte[] DataBuffer = new byte[BUFFER_SIZE];

            /// <summary>
            /// Class that handles communications
            /// </summary>
            private absConnection CommPort;

            /// <summary>
            /// System.Timers.Timer raises Elapsed on a thread-pool thread, so timeout notices reach
            /// ResponseAvailable off the UI thread.
            /// </summary>
            private System.Timers.Timer DataReceivedTimer;

            // Serial data buffers
            private SummingBuffer BinaryBuffer = new SummingBuffer();

            private RawBinaryResponse Rx = new RawBinaryResponse(BUFFER_SIZE);
            private System.Text.StringBuilder RxStr = new System.Text.StringBuilder();
            #endregion
        #endregion

        #region Public
            /// <summary>
            /// Event to inform subscribers that connection state has changed
            /// </summary>
            public event DisconnectionEventHandler ConnectionStateChanged;
            /// <summary>
            /// Event to send that a response is available
            /// </summary>
            public event StringResponseToSendDelegate ResponseAvailable;

            /// <summary>
            /// List of Serial port names and descriptions
            /// </summary>
            public static List<KeyValuePair<string,string>> SerialPortList;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="IP_PortName">Name of serial port or IP address</param>
            /// <param name="PortNo_Baud">1: Comms port number or 2: BaudRate for Serial port</param>
            /// <param name="ConnectionType">Type of connection (ethernet, Serial, USB etc) </param>
            public BooterComms(ConnectorType ConnectionType, string IP_PortName, int PortNo_Baud)
            {

                // Get communications class
                CommPort = Factory.ConnectionFactory.InitialiseConnectionType(new Factory.ConnectionFactoryArgs(ConnectionType,BUFFER_SIZE, PortNo_Baud,
                                                                              IP_PortName, DataReceivedEvent, ConnectionChangedEvent));

                // Initialise Receive data timeout
                ReceiveTimeoutInterval = _ReceiveTimeoutInterval;

                // Clear any data in cache
                ClearBuffers();

                // Fire an event when it times out
                InitialiseDataReceivedTimer();
             
            }

            ~BooterComms()
            {

            }

            /// <summary>
            /// Return the available com ports as a dialog friendly string
            /// </summary>
            public string[] AvailableCOMPorts
            {
                get
                {
                    // Names only, with no descriptions. Their order is not guaranteed.
                    return (SerialPort.GetPortNames());
                }
            }
            /// <summary>
            /// Get the current connection status
            /// </summary>
            public bool Connected
            {
                get
                {
                    return CommPort.Connected;
                }
            }
            /// <summary>
            /// When true, Send and partial replies do not start the timer, and an elapsed timer
            /// sends no "Timed Out".
            /// </summary>
            public bool IgnoreTimeout
            {
                get;
                set;
            }
            /// <summary>
            /// Instance number (used to determine application using instance of this class.)
            /// </summary>
            public int InstanceID { get; set; }
            /// <summary>
            /// Time to wait after last COM port receive event for complete packet to be received
            /// </summary>
            public int ReceiveTimeoutInterval { get; set; }
            /// <summary>
            /// Connect using current connection settings
            /// </summary>
            /// <returns>Successful connection attempt?</returns>
            public bool Connect()
            {
                try
                {
                    // Clear any data in cache
                    ClearBuffers();
                    // Buffers are cleared first so text left from an earlier session is not added
                    // to the first reply. Any exception from the link gives false.
                    ConnectionInfo connRes = CommPort.Connect();
                    return (connRes.Status == ConnectionStatus.Connected);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Disconnect from current connection
            /// </summary>
            public void Disconnect(int CallingID,bool blFireDisconnectEvent = true,string Caller = "")
            {
 
                // Does nothing when not connected. Otherwise the reply timer is stopped and the
                // buffers are cleared; with blFireDisconnectEvent the link fires its own closed
                // event, then ConnectionStateChanged is raised with CallingID.
                if (CommPort.Connected)
                {
                    StopDataReceivedTimer();
                    ClearBuffers();
                    CommPort.Disconnect(blFireDisconnectEvent);
                    if (blFireDisconnectEvent)
                        OnConnectionStateChanged(CallingID);
                }
            }

            /// <summary>
            /// Reset the timeout timer
            /// </summary>
            public void ResetTimeout()
            {
                // Sets the interval back to 3000 ms. It takes effect at the next
                // StartDataReceivedTimer, where the interval is applied.
                ReceiveTimeoutInterval = _ReceiveTimeoutInterval;
            }

            /// <summary>
            /// Send byte array to connection
            /// </summary>
            /// <param name="message">Byte array to send</param>
            /// <param name="intOff">Start offset</param>
            /// <param name="intLength">No Bytes to send</param>
            /// <param name="CallerID">Instance ID of caller</param>
            /// <returns>Operation successful</returns>
            public bool Send(byte[] message, int intOff, int intLength,int CallerID)
            {
                try
                {
                    if (Connected)
                    {
                        if (IgnoreTimeout == false)
                        {
                            // Started before sending so a fast reply finds the timer already
                            // running and stops it. Started after, it could fire "Timed Out" after
                            // the reply was delivered.
                            StartDataReceivedTimer();
                        }
                        ConnectionInfo conInfo = CommPort.Send(message, intOff, intLength, CallerID);
                        // True only if the link still reports Connected after the send. Not
                        // connected, or any exception, gives false and stops the timer.
                        if (conInfo.Status != ConnectionStatus.Connected)
                            StopDataReceivedTimer();
                        return (conInfo.Status == ConnectionStatus.Connected);
                    }
                    else
                    { return false; }
                }
                catch
                {
                    StopDataReceivedTimer();
                    return false;
                }
            }

            /// <summary>
            /// Write data (to report interface for register write etc)
            /// </summary>
            /// <returns>Success</returns>
            public bool Write(byte[] Data)
            {
                // Unlike Send, Write skips the Connected check and the timer and always passes
                // instance ID 1. Exceptions from the link reach the caller.
                ConnectionInfo conInfo = CommPort.Send(Data, 0, Data.Length, 1);
                return (conInfo.Status == ConnectionStatus.Connected);
            }

            /// <summary>
            /// Get the serial ports available
            /// </summary>
            public static void GetSerialPortList()
            {
                // Afterwards the list is empty when no ports are found and null when the WMI query
                // fails, so callers must handle both.
                SerialPortList = new List<KeyValuePair<string, string>>();
                try
                {
                    SerialPortList = new List<KeyValuePair<string, string>>();
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity"))
                    using (ManagementObjectCollection queryResults = searcher.Get())
                        foreach (ManagementObject queryObj in queryResults)
                        {
                            if ((queryObj != null) && (queryObj["Caption"] != null))
                            {
                                string strCaption = queryObj["Caption"].ToString();
                                if (strCaption.Contains("(COM"))
                                {
                                    // Example: caption "USB Serial Port (COM3)" gives key "COM3" and
                                    // value "COM3 (USB Serial Port )". LastIndexOf takes the final
                                    // "(COM" if the caption has more than one.
                                    string COM = strCaption.Substring(strCaption.LastIndexOf("(COM")).Replace("(", string.Empty).Replace(")",
                                        string.Empty);
                                    // Create a string that pairs the port with the description
                                    string strCOMDescription = COM + " (" + strCaption.Substring(0, strCaption.LastIndexOf("(COM")) + ")";
                                    SerialPortList.Add(new KeyValuePair<string, string>(COM, strCOMDescription));
                                }
                            }
                        }
                    // Sort the key value pair list by port name
                    if (SerialPortList.Count > 1)
                        SerialPortList.Sort(CompareKey);
                }
                catch (ManagementException)
                {
                    SerialPortList = null;
                }
                catch (Exception)
                {
                    SerialPortList = null;
                }
            }

            /// <summary>
            /// Event that fires when connection state changes
            /// </summary>
            protected virtual void OnConnectionStateChanged(int CallingID)
            {
                DisconnectionEventHandler handler = ConnectionStateChanged;
                if (handler != null)
                {
                    handler(CallingID);
                }
            }
            /// <summary>
            /// Clear data buffers
            /// </summary>
            private void ClearBuffers()
            {
                //Clear the Ascii receive buffer
                RxStr.Clear();
            }

            private void ConnectionChangedEvent(Comms.ConnectionChangedArgs connInfo)
            {
                OnConnectionStateChanged(connInfo.InterfaceID);
            }

            /// <summary>
            /// Handler for receive event from Comm Class
            /// </summary>
            /// <param name="dataRec">receive data information</param>
            private void DataReceivedEvent(DataReceivedArgs dataRec)
            {
                try
                {

                    // Stopped on every receive and restarted only for an incomplete reply, so the
                    // timeout measures the gap since the last data, not since the send.
                    StopDataReceivedTimer();
                    // A zero-byte event does not call BeginReceive, so no further receive is
                    // requested from here.
                    if (dataRec.NumberOfBytes > 0)
                    {
                        DataResponse newResponse = ExtractAscii(dataRec.Data, 0, (int)dataRec.NumberOfBytes);
                        if (newResponse.Status == DataResponseStatus.Complete)
                        {
                            // A complete reply is delivered, and RxStr is emptied, by
                            // NotifyCaller.
                            Array.Clear(this.DataBuffer, 0, BUFFER_SIZE);
                            NotifyCaller();
                        }
                        else
                        {
                            if (IgnoreTimeout == false)
                            {
                                StartDataReceivedTimer();
                            }
                        }

                        // Trigger next receive
                        CommPort.BeginReceive(dataRec.InstanceID);
                    }

                }
                catch (Exception e)
                {
                    // On any exception the link is disconnected and the exception text is sent in
                    // place of the buffered reply.
                    string strSource = "DataReceived " + e.Message;
                    this.Disconnect(dataRec.InstanceID,true, strSource);
                    NotifyCaller(e.Message);
                }
            }

            /// <summary>
            /// AutoReset is left at its default of true, so the timer is stopped here to keep it
            /// from firing again every interval. Buffered partial text is dropped on a timeout, so
            /// it is not added to the next reply.
            /// </summary>
            void DataReceivedTimer_Elapsed(object sender, ElapsedEventArgs e)
            {
                if (DataReceivedTimer.Enabled)
                {
                    DataReceivedTimer.Stop();
                }

                if (IgnoreTimeout == false)
                {
                    ClearBuffers();
                    NotifyCaller("Timed Out");
                }
            }

            /// <summary>
            /// Extract an Ascii response from buffer. Terminated by CR
            /// </summary>
            /// <param name="bytBuffer">Byte array containing buffer</param>
            /// <param name="intStart">Start index for added data</param>
            /// <param name="intNoBytes">Number of bytes to add</param>
            private DataResponse ExtractAscii(byte[] bytBuffer, int intStart, int intNoBytes)
            {
                DataResponse Response = new DataResponse();
                try
                {
                    string strData;

                    //Use summing buffer for UDP
                    this.BinaryBuffer.AddAsAscii(bytBuffer, intNoBytes);

                    // Process all data in whole packet
                    if (this.BinaryBuffer.NoOfBytes > 0)
                    {
                        // Get the ascii string from binary buffer
                        strData = this.BinaryBuffer.DataAsAscii(this.BinaryBuffer.NoOfBytes);

                        // Complete only when the gathered data ends with a line end. Replies split
                        // across several events keep building in RxStr until then.
                        if (this.BinaryBuffer.TerminatedByEndOfLine == true)
                        {
                            Response.Status = DataResponseStatus.Complete;
                        }

                        this.Rx.Data = this.BinaryBuffer.MoveBytes(this.BinaryBuffer.NoOfBytes);

                        // Add this data to the Ascii receive buffer
                        this.RxStr.Append(strData);

                    }
                    return Response;
                }
                catch (Exception e2)
                {
                    // Clear the buffer
                    this.BinaryBuffer.Clear();
                    // Error is not Complete, so the caller restarts the timer. The exception text
                    // goes to RxStr and is delivered with the next reply.
                    Response.Status = DataResponseStatus.Error;
                    RxStr.AppendLine();
                    RxStr.AppendLine(e2.Message);
                    return Response;
                }

            }

            private void InitialiseDataReceivedTimer()
            {
                // The interval is read once here. Later changes apply through
                // StartDataReceivedTimer.
                DataReceivedTimer = new System.Timers.Timer(ReceiveTimeoutInterval);
                DataReceivedTimer.Elapsed += new ElapsedEventHandler(DataReceivedTimer_Elapsed);
                GC.KeepAlive(DataReceivedTimer);
            }

            private void NotifyCaller(string Message = "")
            {
                // An empty Message sends the buffered reply and clears it. A timeout or error
                // message is sent instead, and buffered text stays.
                if (Message.Length == 0)
                {
                    Message = RxStr.ToString();
                    RxStr.Clear();
                }

                // Local copy so a concurrent unsubscribe cannot leave a null between the check and
                // the call.
                StringResponseToSendDelegate handler = ResponseAvailable;
                if (handler != null)
                {
                    handler(Message);
                }
            }

            /// <summary>
            /// (Re)start the receive timeout timer
            /// </summary>
            private void StartDataReceivedTimer()
            {
                // Setting Interval on a running System.Timers.Timer restarts its count, so each
                // call gives a full new interval.
                DataReceivedTimer.Interval = ReceiveTimeoutInterval;
                DataReceivedTimer.Start();
            }

            /// <summary>
            /// Stop the receive timeout timer
            /// </summary>
            private void StopDataReceivedTimer()
            {
                if (DataReceivedTimer.Enabled)
                {
                    DataReceivedTimer.Stop();
                }
            }

            /// <summary>
            /// Compare two port list entries by port name
            /// </summary>
            private static int CompareKey(KeyValuePair<string, string> a, KeyValuePair<string, string> b)
            {
                // Culture-sensitive text compare, not numeric, so "COM10" sorts before "COM2".
                return a.Key.CompareTo(b.Key);
            }

        #endregion
    }
}
