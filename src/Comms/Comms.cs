/*
 * Carries the payloads of two connection events: DataReceivedArgs holds one received block with
 * its byte count, error code, error text and the instance that raised it, while
 * ConnectionChangedArgs reports which interface opened or closed.
 */
using System;

namespace Booter.Comms
{
    public class DataReceivedArgs
    {
        public byte[] Data;
        public string ErrorMessage;
        public ConnectionErrors ErrorCode;
        public UInt32 NumberOfBytes;
        public string Description;
        public int InstanceID;
        public object ConnectionObject;

        // Constructor
        public DataReceivedArgs(int instanceID, string description)
        {
            this.InstanceID = instanceID;
            this.Description = description;
            ErrorCode = ConnectionErrors.None;
            this.ErrorMessage = string.Empty;
            this.NumberOfBytes = 0;
        }

        /// <summary>
        /// Allocates a new array of exactly length bytes and copies that many from the front of
        /// bytArr, so later changes to the source buffer leave Data unchanged; Array.Copy throws if
        /// bytArr holds fewer than length bytes.
        /// </summary>
        internal void CopyData(byte[] bytArr, uint length)
        {
            Data = new byte[length];
            Array.Copy(bytArr, Data, length);
            NumberOfBytes = length;
        }
    }


    ////////////////////////////////////////////
    public class ConnectionChangedArgs
    {
        public ConnectorType CommsType;
        public int InterfaceID;
        public string Message;
        public bool IsClosed;

        public ConnectionChangedArgs(int interfaceID, bool isClosed, string message = "")
        {
            this.InterfaceID = interfaceID;
            this.Message = message;
            this.IsClosed = isClosed;
        }
    }
}
