namespace Booter.Comms
{
    /// <summary>
    /// Data received event delegate
    /// </summary>
    /// <param name="dataRec">Data received from connection</param>
    public delegate void DataReceivedEventDelegate(DataReceivedArgs dataRec);
}
