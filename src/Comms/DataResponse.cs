namespace Booter.Comms
{
    /// <summary>
    /// Status of a response
    /// </summary>
    public class DataResponse
    {
        /// <summary>
        /// Complete is the enum's default, so a new response starts as Partial
        /// </summary>
        public DataResponseStatus Status = DataResponseStatus.Partial;
    }
}
