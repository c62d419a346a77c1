using System;
using System.Threading;

namespace Booter.Comms
{
    /// <summary>
    /// Base for all link types. Subclasses supply the abstract members. Both events are raised only
    /// through FireReceivedEvent and FireClosedEvent.
    /// </summary>
    public abstract class absConnection : IDisposable
    {
        protected string _ConnectionDescription = string.Empty;
        private DataReceivedEventDelegate _DataReceivedEvent;
        private ConnectionChangeEventDelegate _ConnectionChangedEvent;
        private bool disposed;

        /// <summary>
        /// Both handlers are subscribed here, so they get events from construction until Dispose
        /// removes them.
        /// </summary>
        public absConnection(Factory.ConnectionFactoryArgs conArgs)
        {
            // Add in the handler functions for serial port events
            DataReceivedEvent += new DataReceivedEventDelegate(conArgs.DataReceivedMethod);
            ConnectionChangedEvent += new ConnectionChangeEventDelegate(conArgs.ConnectionChangedMethod);
            BufferSize = conArgs.BufferSize;
        }
        /// <summary>
        /// Dispose(false) only sets the disposed flag here; handlers are never removed from the
        /// finalizer.
        /// </summary>
        ~absConnection()
        {
            Dispose(false);
        }

        /// <summary>
        /// Connection status
        /// </summary>
        public abstract bool Connected { get; }

        /// <summary>
        /// Buffer Size
        /// </summary>
        protected int BufferSize {get; set;}

        /// <summary>
        /// Instance number (used to determine application using instance of this class.)
        /// </summary>
        public int InstanceID { get; set; }

        /// <summary>
        /// Connection description (for display)
        /// </summary>
        public string ConnectionDescription 
        { 
            get
            {
                return _ConnectionDescription;
            }
        }


        /// <summary>
        /// Delegate used to receive data events from Serial Ports
        /// </summary>
        public event DataReceivedEventDelegate DataReceivedEvent
        {
            add
            {
                DataReceivedEventDelegate previousHandler;
                DataReceivedEventDelegate newHandler;

                // Retry until no other thread replaced the field between the read and the swap, so
                // concurrent subscriptions are never lost.
                do
                {
                    previousHandler = _DataReceivedEvent;
                    newHandler = (DataReceivedEventDelegate)Delegate.Combine(previousHandler, value);
                }
                while (Interlocked.CompareExchange(ref _DataReceivedEvent, newHandler, previousHandler) != previousHandler);
            }
            remove
            {
                DataReceivedEventDelegate previousHandler;
                DataReceivedEventDelegate newHandler;

                // Same retry loop as add. Removing a handler that is not subscribed leaves the
                // list unchanged. If it is subscribed twice, only one occurrence goes.
                do
                {
                    previousHandler = _DataReceivedEvent;
                    newHandler = (DataReceivedEventDelegate)Delegate.Remove(previousHandler, value);
                }
                while (Interlocked.CompareExchange(ref _DataReceivedEvent, newHandler, previousHandler) != previousHandler);
            }

        }
        
        
        /// <summary>
        /// Delegate used to receive connection changed events from Serial Port
        /// </summary>
        public event ConnectionChangeEventDelegate ConnectionChangedEvent
        {
            add
            {
                ConnectionChangeEventDelegate previousHandler;
                ConnectionChangeEventDelegate newHandler;

                // Same lock-free pattern as DataReceivedEvent.
                do
                {
                    previousHandler = _ConnectionChangedEvent;
                    newHandler = (ConnectionChangeEventDelegate)Delegate.Combine(previousHandler, value);
                }
                while (Interlocked.CompareExchange(ref _ConnectionChangedEvent, newHandler, previousHandler) != previousHandler);
            }
            remove
            {
                ConnectionChangeEventDelegate previousHandler;
                ConnectionChangeEventDelegate newHandler;

                // Same lock-free pattern as DataReceivedEvent.
                do
                {
                    previousHandler = _ConnectionChangedEvent;
                    newHandler = (ConnectionChangeEventDelegate)Delegate.Remove(previousHandler, value);
                }
                while (Interlocked.CompareExchange(ref _ConnectionChangedEvent, newHandler, previousHandler) != previousHandler);
            }

        }

        /// <summary>
        /// Connect using current connection settings
        /// </summary>
        public abstract ConnectionInfo Connect();

        /// <summary>
        /// Disconnect from current connection
        /// </summary>
        /// <returns>disconnect operation successful?</returns>
        public bool Disconnect(bool fireEvent = true,string closeMessage="")
        {
            // The closed event fires only when the port was active and fireEvent is true. The
            // result is true either way.
            if (PortActive() == true)
            {
                CloseConnection();
                if (fireEvent == true)
                {
                    FireClosedEvent(new ConnectionChangedArgs(InstanceID,true,closeMessage));

                }  
            }
            return true;
        }

        /// <summary>
        /// Send a byte array to the port
        /// </summary>
        /// <param name="message">Array of bytes to send</param>
        /// <param name="intLength">No bytes to send</param>
        /// <param name="intOff">Offset to start at</param>
        /// <param name="instanceID">ID of instance</param>
        public abstract ConnectionInfo Send(byte[] message, int intOff, int intLength,int instanceID);

        /// <summary>
        /// Start or continue to receive data
        /// </summary>
        /// <returns>Receive operation successful?</returns>
        public abstract bool BeginReceive(int InstanceID);

        /// <summary>
        /// Gets the connection identifier
        /// </summary>
        /// <returns>Connection text</returns>
        public abstract string GetConnectionDescription();

        /// <summary>
        /// Sets the connection description (allows modification of the connection description after connection has started)
        /// </summary>
        /// <param name="strDescription">String to set connection description too</param>
        /// <returns>operation successful?</returns>
        public abstract bool SetConnectionDescription(string strDescription);

        /// <summary>
        /// Fire received data event
        /// </summary>
        /// <param name="recInfo">Received data descriptor</param>
        protected void FireReceivedEvent(DataReceivedArgs recInfo)
        {
            // Copy to a local so an unsubscribe on another thread between the null check and the
            // call cannot leave a null. Handlers run on the thread that raises the event.
            DataReceivedEventDelegate handler = _DataReceivedEvent;

            if (handler != null)
            {
                handler(recInfo);
            }
        }

        /// <summary>
        /// Fire connection open or closed events
        /// </summary>
        /// <param name="connInfo">ConnectionChangedArgs</param>
        protected void FireClosedEvent(ConnectionChangedArgs connInfo)
        {
            // Local copy for the same reason as FireReceivedEvent.
            ConnectionChangeEventDelegate handler = _ConnectionChangedEvent;

            if (handler != null)
            {
                handler(connInfo);
            }
            return;
        }
        /// <summary>
        /// Check if port is active
        /// </summary>
        protected abstract bool PortActive();

        /// <summary>
        /// Close the connection
        /// </summary>
        protected abstract void CloseConnection();

        /// <summary>
        /// Remove attached event handlers
        /// </summary>
        protected void RemoveEventHandlers()
        {
            if (_DataReceivedEvent != null)
            {
                // GetInvocationList returns a snapshot array, so removing while looping is
                // allowed. Each entry appears separately, so duplicate subscriptions are all
                // removed.
                foreach (var del in _DataReceivedEvent.GetInvocationList())
                {
                    var handler = (DataReceivedEventDelegate)del;
                    DataReceivedEvent -= handler;
                }
            }
            if(_ConnectionChangedEvent != null)
            {
                foreach (var del in _ConnectionChangedEvent.GetInvocationList())
                {
                    var handler = (ConnectionChangeEventDelegate)del;
                    ConnectionChangedEvent -= handler;
                }
            }
        }
 
        /// <summary>
        /// Dispose of the class
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running Dispose(false) after a full cleanup.
            GC.SuppressFinalize(this);
        }
 
        /// <summary>
        /// decendents (and this class) should override and handle release of resources
        /// </summary>
        /// <param name="disposing">called by Dispose()?</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose do nothing.
            if (!this.disposed)
            {
                if (disposing)
                {

                    // Release any managed resources
                    RemoveEventHandlers();
                }

                this.disposed = true;
            }
        }


    }

}
