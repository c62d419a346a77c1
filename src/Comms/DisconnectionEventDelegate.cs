namespace Booter.Comms
{
    /// <summary>
    /// Disconnection Event handler
    /// </summary>
    /// <param name="intIndex">Index Number</param>
    public delegate void DisconnectionEventHandler(int intIndex);
}
