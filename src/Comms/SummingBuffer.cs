namespace Booter.Comms
{
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Gathers received bytes until they are taken out
    /// </summary>
    public class SummingBuffer
    {
        /// <summary>
        /// Gathered bytes
        /// </summary>
        private List<byte> Buffer = new List<byte>();

        /// <summary>
        /// Number of bytes gathered
        /// </summary>
        public int NoOfBytes
        {
            get
            {
                return this.Buffer.Count;
            }
        }

        /// <summary>
        /// True when the gathered data ends with a line end
        /// </summary>
        public bool TerminatedByEndOfLine
        {
            get
            {
                return this.Buffer.Count > 0 && this.Buffer[this.Buffer.Count - 1] == DEFS.NewLineChar[0];
            }
        }

        /// <summary>
        /// Add received bytes
        /// </summary>
        /// <param name="bytData">Received data</param>
        /// <param name="intCount">Number of bytes to add</param>
        public void AddAsAscii(byte[] bytData, int intCount)
        {
            for (int i = 0; i < intCount; i++)
            {
                this.Buffer.Add(bytData[i]);
            }
        }

        /// <summary>
        /// The first bytes as an ASCII string, left in the buffer
        /// </summary>
        /// <param name="intCount">Number of bytes</param>
        public string DataAsAscii(int intCount)
        {
            return Encoding.ASCII.GetString(this.Buffer.ToArray(), 0, intCount);
        }

        /// <summary>
        /// Take the first bytes out of the buffer
        /// </summary>
        /// <param name="intCount">Number of bytes</param>
        /// <returns>The bytes taken</returns>
        public byte[] MoveBytes(int intCount)
        {
            byte[] bytMoved = this.Buffer.GetRange(0, intCount).ToArray();
            this.Buffer.RemoveRange(0, intCount);
            return bytMoved;
        }

        /// <summary>
        /// Empty the buffer
        /// </summary>
        public void Clear()
        {
            this.Buffer.Clear();
        }
    }
}
