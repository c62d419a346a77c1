namespace Booter.Comms
{
    /// <summary>
    /// String response delegate
    /// </summary>
    /// <param name="Response">String response</param>
    public delegate void StringResponseToSendDelegate(string Response);
}
