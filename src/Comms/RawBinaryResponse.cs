namespace Booter.Comms
{
    /// <summary>
    /// Raw bytes of a response
    /// </summary>
    public class RawBinaryResponse
    {
        /// <summary>
        /// Response data
        /// </summary>
        public byte[] Data;

        /// <summary>
        /// Initializes a new instance of the <see cref="RawBinaryResponse"/> class.
        /// </summary>
        /// <param name="intSize">Size of data</param>
        public RawBinaryResponse(int intSize)
        {
            this.Data = new byte[intSize];
        }
    }
}
