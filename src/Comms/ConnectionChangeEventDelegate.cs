namespace Booter.Comms
{
    /// <summary>
    /// Connection change event handler
    /// </summary>
    /// <param name="connInfo">Connection status and info</param>
    public delegate void ConnectionChangeEventDelegate(ConnectionChangedArgs connInfo);
}
